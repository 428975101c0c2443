/*
 * Runs the client connection end to end against a GohubServiceHost over TCP. Each test instance
 * starts its own host and a temporary folder that holds the signer key, connects, opens the key,
 * and drives documents through signing, sending, querying, listing, printing, reclaiming,
 * rejecting or deleting. It then asserts the statuses, error codes and signer names that come
 * back. Records a test needs on the service side are placed directly through Hub's static Issue
 * methods and collections under Hub.Lock, and reference data goes into InformServer.Data under its
 * own lock. Fresh GUIDs and random numbers keep one run's records apart from those of earlier
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EFdu92 = LordaLia.CryptoDoc.Fdu92.EFdu92;
using LordaLia.CryptoDoc.Gu45;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.Gohub;
using LordaLia.Gohub.Client;
using LordaLia.Gohub.Client.Core;
using LordaLia.MonthPlan.Data;
using LordaLia.WebOffice;
using LordaLia.WebOffice.Client;
using Nsi = LordaLia.WebOffice.Dom.Nsi;
using Reporter.Client.Interface;
using Reporter.Server;
using Xunit;

// The tests run one at a time: the client's key holder is one per process (every connection replaces
// it), the hub stand-in and the service's settings are process-wide, and gohubtest shares the key media.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The client (003's facade over 007) against the service's message loop behind the licence
/// (GohubServiceHost) over real TCP, with the hub stand-in holding what the railway issues.
/// </summary>
public class ClientTests : IDisposable
{
    /// <summary>
    /// The password expected to open the key file written by the constructor; the error test relies
    /// on the literal "wrong" failing against that file.
    /// </summary>
    const string KeyPassword = "key-password";
    /// <summary>
    /// Each test instance gets its own host, whose Port Connect and the error test dial; Dispose
    /// releases it before the folder is removed.
    /// </summary>
    readonly GohubServiceHost _host = new GohubServiceHost();
    /// <summary>
    /// A GUID-named folder per test instance, so key files, rewritten XML and saved printable forms
    /// of one test never meet those of another; it is deleted recursively in Dispose.
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "gohub-client-" + Guid.NewGuid().ToString("N"));
    readonly string _keyFile;

    public ClientTests()
    {
        Directory.CreateDirectory(_dir);
        // The key is written once here and reached two ways later: by this path in Connect, and
        // through the folder when the key test mounts it.
        _keyFile = Path.Combine(_dir, "Key-6.dat");
        System.IO.File.WriteAllBytes(_keyFile, TestCertificates.SignerKey);
    }

    public void Dispose()
    {
        _host.Dispose();
        Directory.Delete(_dir, true);
    }


    /// <summary>
    /// Opens a connection to the local host's port and loads the key file with the right password,
    /// so callers receive a connection that can sign; the caller owns and disposes it.
    /// </summary>
    GohubConnection Connect()
    {
        var connection = new GohubConnection("127.0.0.1", _host.Port);
        connection.OpenPrivateKey(KeyPassword, _keyFile);
        return connection;
    }

    /// <summary>
    /// Every file a test writes or receives is put in the per-instance folder, so Dispose cleans it
    /// up with the rest.
    /// </summary>
    string Temp(string name)
    {
        return Path.Combine(_dir, name);
    }

    /// <summary>
    /// A six-digit number per instance (100000 to 999998, since Random.Next excludes its upper
    /// bound) that is written into the consignment, so a query can find this run's note by its
    /// number attribute.
    /// </summary>
    readonly string _number = new Random().Next(100000, 999999).ToString();

    /// <summary>The sample note under an id and number of its own (the hub keeps notes across tests).</summary>
    GohubDocument LoadConsignment()
    {
        // The sample's text "OID-77" becomes a fresh GUID and "510077" becomes _number before the
        // copy is loaded; if either text is missing from the sample, the note keeps the sample's
        // value.
        string path = Temp("consignment.xml");
        System.IO.File.WriteAllText(path, System.IO.File.ReadAllText(TestCertificates.DataFile("ClientConsignment.xml"))
            .Replace("OID-77", Guid.NewGuid().ToString()).Replace("510077", _number));
        return GohubDocument.Load(path);
    }

    /// <summary>
    /// Opens the same key twice: once by file path through Connect, and once by medium and device
    /// index after the folder is mounted under a random id.
    /// </summary>
    [Fact]
    public void OpensAKeyFromAFileOrAMountedFolderAndReadsItsSigner()
    {
        using (GohubConnection connection = Connect())
        {
            Assert.Equal("Gohub Test Signer", connection.SignerInfo.FullName);

            string keyId = Guid.NewGuid().ToString("N");
            GohubClient.MountFileKey(keyId, _dir);
            try
            {
                Assert.Equal(_dir, GohubClient.GetMountedKeyDir(keyId));
                // Single requires exactly one listed medium; the device is matched by a name equal
                // to the mounted folder path, and FindIndex yields -1 if none matches.
                CryptoMedia medium = connection.GetKeysList.Single();
                int device = medium.devices.FindIndex(d => d.name == _dir);
                // The key opened by Connect is closed first, so the signer checked next comes from
                // the mounted device.
                connection.ClosePrivateKey();
                connection.OpenPrivateKey(KeyPassword, medium.index, device);
                Assert.Equal("Gohub Test Signer", connection.SignerInfo.FullName);
            }
            finally
            {
                // Unmounting in finally keeps a failed assertion from leaving the id mounted for
                // later tests; the check after the block confirms the id has left the mounted
                // list.
                GohubClient.UnmountFileKey(keyId);
            }
            Assert.DoesNotContain(keyId, GohubClient.GetMountedKeys());
        }
    }

    /// <summary>
    /// Follows one note through its life. It starts unsigned, signing fills SignerInfo, and sending
    /// sets Sending. The queried copy then carries this run's number, one signature in Project
    /// state, an entry in the list and a non-empty printable form.
    /// </summary>
    [Fact]
    public void ConsignmentNoteIsSignedSentQueriedListedPrintedAndReclaimed()
    {
        using (GohubConnection connection = Connect())
        {
            GohubDocument document = LoadConsignment();
            Assert.False(document.HasSignature);
            Assert.Null(document.SignerInfo);
            connection.SignDocument(document);
            Assert.Equal("Gohub Test Signer", document.SignerInfo.FullName);
            connection.SendDocument(document);
            Assert.Equal(DocumentStatus.Sending, document.Status);

            GohubDocument queried = connection.QueryDocument(document.Id);
            Assert.Contains("num=\"" + _number + "\"", queried.GetOTPRString());
            Assert.Equal("Gohub Test Signer", queried.SignerInfo.FullName);
            Assert.Equal(UzRwcDocChangeKind.Project, Assert.Single(queried.SignatureInfos).Status);
            Assert.Contains(connection.QueryDocuments(0), d => d.Id == document.Id);
            connection.QueryAndSaveDocumentPrintableForm(document.Id, Temp("form.pdf"));
            Assert.NotEmpty(System.IO.File.ReadAllBytes(Temp("form.pdf")));

            // Once reclaimed, the note is Revoking, and deleting it in that state is expected to
            // fail with the deletion error code.
            connection.ReclaimDocument(document.Id);
            Assert.Equal(DocumentStatus.Revoking, connection.QueryDocument(document.Id).Status);
            var error = Assert.Throws<GohubException>(() => connection.DeleteDocument(document.Id));
            Assert.Equal(ClientError.Code.gohub_document_deletion_failed, error.ErrCode);
        }
    }

    /// <summary>
    /// The connection here never opens a key successfully, so each call fails at its own step, and
    /// the test checks which error code each failure carries.
    /// </summary>
    [Fact]
    public void ErrorsSurfaceAsGohubException()
    {
        using (var connection = new GohubConnection("127.0.0.1", _host.Port))
        {
            var wrongPassword = Assert.Throws<GohubException>(() => connection.OpenPrivateKey("wrong", _keyFile));
            Assert.Equal(ClientError.Code.gohub_private_key_path_could_not_be_opened, wrongPassword.ErrCode);
            // The wrong password left no key open, so signing must fail with the signing error
            // code.
            var noKey = Assert.Throws<GohubException>(() => connection.SignDocument(LoadConsignment()));
            Assert.Equal(ClientError.Code.gohub_document_could_not_be_signed, noKey.ErrCode);
            var unknown = Assert.Throws<GohubException>(() => connection.QueryDocument("no-such-document"));
            Assert.Equal(ClientError.Code.gohub_document_query_failed, unknown.ErrCode);
            // An issued FDU-92 is queried and sent without being signed; the expected code is
            // gohub_invalid_operation.
            var unsigned = Assert.Throws<GohubException>(() => connection.SendFdu92(connection.QueryFdu92(IssueFdu92("1"))));
            Assert.Equal(ClientError.Code.gohub_invalid_operation, unsigned.ErrCode);
        }
    }

    /// <summary>
    /// Issues a blank EFdu92 under station code "320006" and the given number, and returns the id
    /// the hub assigned.
    /// </summary>
    static string IssueFdu92(string number)
    {
        return Hub.IssueFdu92(new EFdu92(), "320006", number);
    }

    [Fact]
    public void Fdu92IsSignedSentQueriedAndRejected()
    {
        using (GohubConnection connection = Connect())
        {
            // A GUID number means QueryFdu92_ByNumber can only find the document issued in this
            // test.
            string number = Guid.NewGuid().ToString("N");
            string id = Hub.IssueFdu92(new EFdu92(), "320006", number);
            GohubFdu92 fdu92 = connection.QueryFdu92_ByNumber("320006", number);
            Assert.Equal(id, fdu92.Id);
            Assert.Equal(Fdu92Status.Approving, fdu92.Status);
            Assert.Null(fdu92.SignerInfo);
            connection.SignFdu92(fdu92);
            Assert.Equal("Gohub Test Signer", fdu92.SignerInfo.FullName);
            connection.SendFdu92(fdu92);
            // Sending changes the local object's status to AgreedSending, and the queried copy
            // must report the same status and signer.
            Assert.Equal(Fdu92Status.AgreedSending, fdu92.Status);
            GohubFdu92 sent = connection.QueryFdu92(id);
            Assert.Equal(Fdu92Status.AgreedSending, sent.Status);
            Assert.Equal("Gohub Test Signer", sent.SignerInfo.FullName);
            Assert.Contains(connection.QueryFdu92s(0), f => f.Id == id);
            connection.QueryAndSaveFdu92PrintableForm(id, Temp("fdu92.pdf"));
            Assert.NotEmpty(System.IO.File.ReadAllBytes(Temp("fdu92.pdf")));

            // A second, unsigned FDU-92 is rejected by id alone and then reads back as Canceled.
            string other = IssueFdu92(Guid.NewGuid().ToString("N"));
            connection.RejectFdu92(other);
            Assert.Equal(Fdu92Status.Canceled, connection.QueryFdu92(other).Status);
        }
    }

    [Fact]
    public void Gu46IsSignedSentQueriedAndRejected()
    {
        using (GohubConnection connection = Connect())
        {
            string number = Guid.NewGuid().ToString("N");
            // The first GU-46 is issued in Cosigning state and is signed and sent to
            // AgreedSending; the one rejected later is issued in default state and ends Canceled.
            string id = Hub.IssueGu46(new EGu46 { State = EGu46Helper.State.Cosigning }, "320006", number);
            GohubGu46 gu46 = connection.QueryGu46_ByNumber("320006", number);
            Assert.Equal(id, gu46.Id);
            Assert.Null(gu46.SignerInfo);
            connection.SignGu46(gu46);
            Assert.Equal("Gohub Test Signer", gu46.SignerInfo.FullName);
            connection.SendGu46(gu46);
            Assert.Equal(Gu46Status.AgreedSending, gu46.Status);
            Assert.Equal("Gohub Test Signer", connection.QueryGu46(id).SignerInfo.FullName);
            Assert.Contains(connection.QueryGu46s(0), g => g.Id == id);
            connection.QueryAndSaveGu46PrintableForm(id, Temp("gu46.pdf"));
            Assert.NotEmpty(System.IO.File.ReadAllBytes(Temp("gu46.pdf")));

            string other = Hub.IssueGu46(new EGu46(), "320006", Guid.NewGuid().ToString("N"));
            connection.RejectGu46(other);
            Assert.Equal(Gu46Status.Canceled, connection.QueryGu46(other).Status);
        }
    }

    [Fact]
    public void Gu27TheHubHoldsIsQueriedPrintedReclaimedAndDeleted()
    {
        // Status "1" in this file; the schema test below writes status "0" under another number.
        System.IO.File.WriteAllText(Temp("gu27.xml"), "<UZ_RWC_DOC status=\"1\" num=\"27-2\"><STATION esr=\"320006\" /></UZ_RWC_DOC>");
        using (GohubConnection connection = Connect())
        {
            GohubGu27 gu27 = GohubGu27.Load(Temp("gu27.xml"));
            connection.SignGu27(gu27);
            // The signed XML, taken as UTF-8 bytes, becomes the record the hub stores, which is
            // why the queried copy reports the test signer.
            byte[] signed = Encoding.UTF8.GetBytes(gu27.GetXmlText());
            var content = new LordaLia.WebOffice.Dom.Core.ConsignmentDocumentData { Content = new LordaLia.WebOffice.Dom.Consignment { DocumentNumber = "27-2" } };
            // The state name chosen here decides the status: "AcceptedStateName" reads back as
            // Accepted, and "DraftStateName" gives a record that can be deleted, after which
            // querying throws.
            string id = Hub.IssueGu27(signed, "AcceptedStateName", content);

            GohubGu27 queried = connection.QueryGu27(id);
            // Id and status are joined into one string, so a failure shows both.
            Assert.Equal(id + " " + Gu27Status.Accepted, queried.Id + " " + queried.Status);
            Assert.Equal("Gohub Test Signer", queried.SignerInfo.FullName);
            connection.QueryAndSaveGu27PrintableForm(id, Temp("gu27.html"));
            Assert.Contains("27-2", System.IO.File.ReadAllText(Temp("gu27.html")));
            connection.ReclaimGu27(id);
            Assert.Equal(Gu27Status.Revoking, connection.QueryGu27(id).Status);

            string draft = Hub.IssueGu27(signed, "DraftStateName", content);
            connection.DeleteGu27(draft);
            Assert.Throws<GohubException>(() => connection.QueryGu27(draft));
        }
    }

    /// <summary>
    /// Loads files locally. A GU-27 file and an FDU-92 file load, the FDU-92 takes the id passed to
    /// Load, and a file with an unrelated root element is refused with the loading error code.
    /// </summary>
    [Fact]
    public void Gu27AndFdu92FilesValidateAgainstTheSchemasAndGu27IsSigned()
    {
        System.IO.File.WriteAllText(Temp("gu27.xml"), "<UZ_RWC_DOC status=\"0\" num=\"27-1\"><STATION esr=\"320006\" /></UZ_RWC_DOC>");
        System.IO.File.WriteAllText(Temp("fdu92.xml"), "<FDU92 state=\"WaitOtherSide\"><payer code=\"1001\" /></FDU92>");
        using (GohubConnection connection = Connect())
        {
            GohubGu27 gu27 = GohubGu27.Load(Temp("gu27.xml"));
            Assert.Null(gu27.SignerInfo);
            connection.SignGu27(gu27);
            Assert.Equal("Gohub Test Signer", gu27.SignerInfo.FullName);
            Assert.Equal("F-1", GohubFdu92.Load(Temp("fdu92.xml"), "F-1").Id);
        }
        System.IO.File.WriteAllText(Temp("other.xml"), "<OTHER />");
        // This runs after the connection is disposed, so loading is shown to work without one.
        Assert.Equal(ClientError.Code.gohub_document_loading_failed, Assert.Throws<GohubException>(() => GohubGu27.Load(Temp("other.xml"))).ErrCode);
    }

    [Fact]
    public void Gu45IsQueriedByIdNumberAndChangesAndPrinted()
    {
        using (GohubConnection connection = Connect())
        {
            string number = Guid.NewGuid().ToString("N");
            // GU-45 is found by number together with a date; the same number with "none" instead
            // fails with the GU-45 query code.
            string id = Hub.IssueGu45(new EGu45(), "320006", number, "2026-12-01");
            // The issued GU-45 reads back as Confirmed and, never having been signed, with no
            // signer.
            Assert.Equal(Gu45Status.Confirmed, connection.QueryGu45(id).Status);
            Assert.Equal(id, connection.QueryGu45_ByNumber("320006", number, "2026-12-01").Id);
            Assert.Contains(connection.QueryGu45s(0), g => g.Id == id);
            Assert.Null(connection.QueryGu45(id).SignerInfo);
            connection.QueryAndSaveGu45PrintableForm(id, Temp("gu45.pdf"));
            Assert.NotEmpty(System.IO.File.ReadAllBytes(Temp("gu45.pdf")));
            var unknown = Assert.Throws<GohubException>(() => connection.QueryGu45_ByNumber("320006", "none", "2026-12-01"));
            Assert.Equal(ClientError.Code.gohub_gu45_query_failed, unknown.ErrCode);
        }
    }

    [Fact]
    public void AttachmentEDataAndPackageTravelWithTheNote()
    {
        // The hub is given an entry for type "325" under its lock before the attachment and the
        // EData, which both use that type, are sent.
        lock (Hub.Lock)
            Hub.CoverDocTypesSmgs["325"] = "SS-22";
        using (GohubConnection connection = Connect())
        {
            byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4 certificate of quality");
            var attachment = new GohubAttachment(null, "325", "Certificate", "C-1", DateTime.Today, DateTime.Today, DateTime.Today.AddYears(1), pdf);
            connection.SendAttachment(attachment);
            GohubAttachment queried = connection.QueryAttachment(attachment.Id);
            Assert.Equal(pdf, queried.Data);

            var eData = new GohubEData(325, Encoding.UTF8.GetBytes("<SS22/>"), "SS-22", "S-1", DateTime.Today, DateTime.Today, DateTime.Today.AddYears(1), pdf);
            connection.SendEData(eData);
            Assert.Equal("<SS22/>", Encoding.UTF8.GetString(connection.QueryEData(eData.Id).Data));
            Assert.Contains(connection.QueryEDatas(0), e => e.Id == eData.Id);
            // The data is changed and updated, then added to a package the hub opened;
            // AddEDataToPiPackage must return that same package id.
            eData.Data = Encoding.UTF8.GetBytes("<SS22 v='2'/>");
            connection.UpdateEData(eData);
            string package = Hub.OpenPiPackage("OID-1");
            Assert.Equal(package, connection.AddEDataToPiPackage(eData, package).Id);
            Assert.Contains(connection.QueryPiPackage(package).PiPackageToEDataList, p => p.EDataId == eData.Id);
            // The latest version is queried and still listed.
            GohubEData latest = connection.QueryEData(eData.Id);
            // Version and data are joined into one string, so a failure shows both; the expected
            // version is 3, and the data is the updated text.
            Assert.Equal("3 <SS22 v='2'/>", latest.Version + " " + Encoding.UTF8.GetString(latest.Data));
            Assert.Contains(connection.QueryEDatas(0), e => e.Id == eData.Id);
            Assert.Contains(connection.QueryPiPackages(0), p => p.Id == package);

            // Once the attachment is deleted, querying it by its id throws.
            connection.DeleteAttachment(attachment.Id);
            Assert.Throws<GohubException>(() => connection.QueryAttachment(attachment.Id));
        }
    }

    [Fact]
    public void ReferenceQueriesAnswerWhatTheHubAndTheInformationServicesHold()
    {
        // A random eight-digit number serves as wagon number, payer code, and the notice's DocId
        // and Revision, so this run's entries can be told apart from anything already held.
        string wagon = new Random().Next(50000000, 59999999).ToString();
        lock (Hub.Lock)
        {
            // Both keys come from Hub.Route, so the queries below must pass the same station
            // values, in the same order, as the routes built here.
            Hub.DispatchInfos[Hub.Route("320006", "350002")] = new List<Nsi.DispatchInfo> { new Nsi.DispatchInfo { Number = "D-1", TypeText = "loaded" } };
            Hub.ReqsInfos[Hub.Route("7", "320006", "350002")] = new List<Nsi.ReqsInfo> { new Nsi.ReqsInfo { Number = "R-1" } };
            Hub.NsiLoads.Add(new NsiLoad
            {
                DepartureEsr = "320006", ArrivalEsr = "350002", PlanLoadDate = "2026-12-01", EONumber = "EO-1", EOShortNumber = "E1",
                Condition = new NsiLoadCondition(), Wagon = new NsiLoadWagon(), Cargo = new NsiLoadCargo(),
                Sender = new NsiLoadClient(), Recipient = new NsiLoadClient(), Payer = new NsiLoadClient()
            });
            Hub.MonthPlans["2026-12"] = new List<Order> { new Order { uid_plan = "PLAN-1" } };
        }
        // Taken out again at the end: RequestTests reads the same lists.
        var wagonInfo = new WagonInfo { Num = wagon, Owner = "UZ", CloseRouteSpecialCond = new List<SpecialCondition> { new SpecialCondition { Code = "26" } } };
        var saldo = new ETehPdSaldoEntry { PayerCode = wagon, Saldo = "42" };
        var notice = new Reporter.Dom.DocumentInfo { DocId = ulong.Parse(wagon), Revision = ulong.Parse(wagon), FileName = "notice.pdf", FileBody = new byte[] { 1, 2 } };
        lock (InformServer.Data)
        {
            InformServer.Data.Wagons.Add(wagonInfo);
            InformServer.Data.Saldo.Add(saldo);
            InformServer.Data.Documents.Add(notice);
        }
        // Both service URIs point at fresh local ports from ProtocolTests.FreePort, and they are
        // set before InformServer and the connection start.
        var settings = LordaLia.Gohub.Service.Properties.Settings.Default;
        settings.UtlcHubServiceUri = "https://localhost:" + ProtocolTests.FreePort() + "/UtlcHubService";
        settings.UZInformServicesServiceUri = "https://localhost:" + ProtocolTests.FreePort() + "/InformServices";
        using (new InformServer(settings.UtlcHubServiceUri, settings.UZInformServicesServiceUri))
        using (GohubConnection connection = Connect())
        {
            Assert.Equal("loaded", Assert.Single(connection.QueryDispatchInfo("320006", "350002")).Type);
            Assert.Equal("R-1", Assert.Single(connection.QueryPSTDInfo("7", "320006", "350002")).Number);
            Assert.Equal("E1", Assert.Single(connection.QueryEOrderLoadNumber("320006", "350002", "2026-12-01")).EONumber);
            Assert.Contains("2026-12", connection.QueryMPMonths());
            connection.QueryAndSaveOrdersForMonth("2026-12", Temp("orders.xml"));
            Assert.Contains("PLAN-1", System.IO.File.ReadAllText(Temp("orders.xml")));

            GohubWagonTechInfo info = connection.QueryWagonTechInfo(wagon);
            Assert.Equal("UZ", info.Owner);
            Assert.Equal("26", Assert.Single(info.CloseRouteSpecialCond).Code);
            Assert.Contains(connection.QueryETechPdSaldo(), s => s.PayerCode == wagon && s.Saldo == "42");
            // Asking for documents after one less than the wagon number keeps the notice, whose
            // DocId equals that number, in the answer; for wagon 52345678 the query starts at
            // 52345677, and First is expected to be the notice.
            GohubInformServicesDoc doc = connection.QueryInformServicesDocs(ulong.Parse(wagon) - 1).First();
            Assert.Equal("notice.pdf", doc.FileName);
            doc.Save(Temp("notice.pdf"));
            Assert.Equal(new byte[] { 1, 2 }, System.IO.File.ReadAllBytes(Temp("notice.pdf")));
        }
        // Removed by reference, since the same objects were added to these lists above.
        lock (InformServer.Data)
        {
            InformServer.Data.Wagons.Remove(wagonInfo);
            InformServer.Data.Saldo.Remove(saldo);
            InformServer.Data.Documents.Remove(notice);
        }
    }
}
