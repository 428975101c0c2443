/*
 * Client session with a Gohub server over one TCP stream: a constructor opens the socket, wraps
 * its stream in a Commutator with a BinarySerializer, registers QueryCA with SignerManager and
 * rejects servers whose version is missing or too old. Every remote call goes through Query, which
 * sends one request object and reads one reply, rethrowing the reply if it is an exception. Most
 * public methods wrap a single Query, cast the reply, reshape it into a client object, a string
 * table or a file on disk, and turn failures into a ClientException with an error code.
 * Incremental feeds keep a cached revision-to-id map per document kind in a field, walk it past a
 * caller revision and refetch it from the server once it is used up; iterator methods chain those
 * calls. Key and signing methods pass through to the shared SignerManager instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;

using LordaLia.Gohub.Common;
using LordaLia.Gohub.Protocol;
using System.IO;
using System.Collections;
using System.Linq;

namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Owns the TCP connection and releases it through Dispose; a failed constructor disposes
    /// itself before throwing, so a caller never receives a half-built instance.
    /// </summary>
    public class Connection : IDisposable
    {
        /// <summary>
        /// Socket wrapper whose Stream the commutator reads and writes; it is set to null by
        /// Dispose.
        /// </summary>
        TcpConnection _connection;
        /// <summary>
        /// Sends and receives serialized objects on the connection stream; Query and the
        /// Send/Update methods of attachments and EData all share this one instance.
        /// </summary>
        Commutator _commutator;
        /// <summary>
        /// Filter sent with every document-list request; changing it raises Changed, which clears
        /// _modifications so cached ids picked with the old filter are not reused.
        /// </summary>
        DocumentListFilter _documentFilter;
        /// <summary>
        /// Cache for QueryNextDocument: server revision number mapped to document id, kept sorted
        /// ascending so the walk visits revisions in order.
        /// </summary>
        SortedDictionary<int, string> _modifications = new SortedDictionary<int, string>();

        /// <summary>
        /// Cache for QueryNextDocumentWithTreatment; a list kept in the order the server sent it,
        /// each entry carrying id, revision and treatment.
        /// </summary>
        List<DocumentChanged> _document_changes = new List<DocumentChanged>();
        /// <summary>
        /// Revision-to-id caches for the Fdu92, Gu46 and Gu45 feeds, keyed by ulong revisions and
        /// refilled by the matching Query…Changes method when the walk runs out.
        /// </summary>
        SortedDictionary<ulong, string> _fdu92_changes = new SortedDictionary<ulong, string>();
        SortedDictionary<ulong, string> _gu46_changes = new SortedDictionary<ulong, string>();
        SortedDictionary<ulong, string> _gu45_changes = new SortedDictionary<ulong, string>();

        /// <summary>
        /// Revision-to-id caches for PiPackage and EData feeds; they start empty, so the first
        /// QueryNext… call goes straight to the server for a list.
        /// </summary>
        SortedDictionary<ulong, string> _piPackage_changes = new SortedDictionary<ulong, string>();
        SortedDictionary<ulong, string> _edata_changes = new SortedDictionary<ulong, string>();
        /// <summary>
        /// Gu27 cache keyed by int, unlike the other ulong feeds; QueryNextGu27 converts the ulong
        /// list returned by QueryGu27Changes into this shape.
        /// </summary>
        SortedDictionary<int, string> _gu27_changes = new SortedDictionary<int, string>();

        /// <summary>
        /// Opens an unauthenticated session; the steps run in order because the version query needs
        /// the commutator and a signing request may need QueryCA to reach the server.
        /// </summary>
        public Connection(string host, int port)
        {
            try
            {
                // The socket is opened first; a SocketException from here lands in the
                // gohub_server_inaccessible branch below.
                _connection = new TcpConnection(host, port);
                _commutator = new Commutator(new BinarySerializer(), _connection.Stream);
                // Hands SignerManager a transport that routes certificate-authority requests
                // through QueryCA, so they travel over this same connection.
                SignerManager.Create(new RequestorTransport(QueryCA));
                // The handshake sends the client's own version object as the request; the server
                // answers with its version, or null when it does not know how to reply.
                System.Version serverVersion = (System.Version)this.Query(GohubComponent.CurrentVersion);
                // A null reply is treated as an obsolete server, and the message names the
                // required server version and the client version.
                if (serverVersion == null)
                {
                    throw new ClientException(
                        ClientError.Code.gohub_server_is_obsolete,
                        String.Format(
                            "Required Gohub Server Version is {0} or higher.\r\nUsed Client version is {1}",
                            GohubComponent.RequiredServerVersion,
                            GohubComponent.CurrentVersion));
                }
                else
                {
                    // Version comparison is component by component; for example a server at 2.3 is
                    // rejected when 2.4 is required, while 2.4.1 passes.
                    if (serverVersion < GohubComponent.RequiredServerVersion)
                    {
                        throw new ClientException(
                            ClientError.Code.gohub_server_is_obsolete,
                            String.Format(
                                "Gohub Server version is {0}. \r\nRequired Gohub Server Version is {1} or higher.\r\nUsed Client version is {2}",
                                serverVersion,
                                GohubComponent.RequiredServerVersion,
                                GohubComponent.CurrentVersion));
                    }
                }
                // The filter is built only after the version check passes and its Changed event is
                // hooked at once, so every later change resets the document cache.
                _documentFilter = new DocumentListFilter();
                _documentFilter.Changed += new DocumentListFilter.ChangedHandler(OnDocumentFilterChanged);
            }
            catch (ClientException)
            {
                // using (this) calls Dispose as the exception leaves the block, closing the socket
                // before the original ClientException is rethrown unchanged.
                using (this)
                {
                    throw;
                }
            }
            catch (NotSupportedException e)
            {
                // NotSupportedException during the handshake is reported as an obsolete client,
                // again after the socket is closed.
                using (this)
                {
                    throw new ClientException(
                        ClientError.Code.gohub_client_is_obsolete,
                        e);
                }
            }
            catch (SocketException e)
            {
                // Socket failures are reported as an unreachable server, with host and port in the
                // message and the socket error kept as the inner exception.
                using (this)
                {
                    throw new ClientException(ClientError.Code.gohub_server_inaccessible,
                        String.Format("host = '{0}' port = '{1}'", host, port), e);
                }
            }
            catch (Exception e)
            {
                // Any other failure becomes a generic could-not-connect error; the catches are
                // ordered from most to least specific, so this one only sees exceptions the
                // earlier ones missed.
                using (this)
                {
                    throw new ClientException(ClientError.Code.gohub_server_connection_could_not_be_established, String.Format("host = '{0}' port = '{1}'", host, port), e);
                }
            }
        }
        /// <summary>
        /// Same handshake as the two-argument constructor, then logs in with a service certificate
        /// given as raw bytes and its password.
        /// </summary>
        public Connection(string host, int port, byte[] uzCert, string uzPswd)
        {
            try
            {
                _connection = new TcpConnection(host, port);
                _commutator = new Commutator(new BinarySerializer(), _connection.Stream);
                SignerManager.Create(new RequestorTransport(QueryCA));
                System.Version serverVersion = (System.Version)this.Query(GohubComponent.CurrentVersion);
                if (serverVersion == null)
                {
                    throw new ClientException(ClientError.Code.gohub_server_is_obsolete,
                        String.Format("Required Gohub Server Version is {0} or higher. Used Client version is {1}",
                            GohubComponent.RequiredServerVersion,
                            GohubComponent.CurrentVersion));
                }
                else
                {
                    if (serverVersion < GohubComponent.RequiredServerVersion)
                    {
                        throw new ClientException(ClientError.Code.gohub_server_is_obsolete,
                            String.Format("Gohub Server version is {0}. Required Gohub Server Version is {1} or higher. Used Client version is {2}",
                                serverVersion,
                                GohubComponent.RequiredServerVersion,
                                GohubComponent.CurrentVersion));
                    }
                }
                _documentFilter = new DocumentListFilter();
                _documentFilter.Changed += new DocumentListFilter.ChangedHandler(OnDocumentFilterChanged);

                // The certificate login runs after the filter is set up and expects a bool reply;
                // false is turned into a could-not-connect ClientException, which the first catch
                // rethrows after disposing.
                bool success = (bool)this.Query(new UserServiceCert(uzCert, uzPswd));
                if (!success)
                {
                    throw new ClientException(ClientError.Code.gohub_server_connection_could_not_be_established,
                        String.Format("Connection with service certificate isn`t established"));
                }
            }
            catch (ClientException)
            {
                using (this)
                {
                    throw;
                }
            }
            catch (NotSupportedException e)
            {
                using (this)
                {
                    throw new ClientException(ClientError.Code.gohub_client_is_obsolete,
                        e);
                }
            }
            catch (SocketException e)
            {
                using (this)
                {
                    throw new ClientException(ClientError.Code.gohub_server_inaccessible,
                        String.Format("Host = '{0}' port = '{1}'", host, port), e);
                }
            }
            catch (Exception e)
            {
                using (this)
                {
                    throw new ClientException(ClientError.Code.gohub_server_connection_could_not_be_established, String.Format("Host = '{0}' port = '{1}'", host, port), e);
                }
            }
        }

        /// <summary>
        /// Exposes the live filter object; editing it through its own members raises Changed and
        /// drops the cached document modifications.
        /// </summary>
        public DocumentListFilter DocumentFilter
        {
            get
            {
                return _documentFilter;
            }
        }



        #region QueryDispatchInfoList
        /// <summary>
        /// Returns the server's dispatch-info list for a departure and arrival ESR pair as it
        /// arrives; only the departure code appears in the error text.
        /// </summary>
        public List<QueryDispatchInfoResponse> QueryDispatchInfoList(string departure_esr, string arrival_esr)
        {
            try
            {
                QueryDispatchInfoRequest request = new QueryDispatchInfoRequest() { Departure_esr = departure_esr, Arrival_esr = arrival_esr };
                List<QueryDispatchInfoResponse> response = (List<QueryDispatchInfoResponse>)this.Query(request);
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_dispatch_info_failed,
                    String.Format("queried list woth departure esr code = '{0}'", departure_esr), e);
            }
        }
        #endregion

        #region QueryDispatchInfoArray
        /// <summary>
        /// Same request as QueryDispatchInfoList, reshaped into a two-dimensional string table for
        /// callers that cannot take typed lists.
        /// </summary>
        public string[,] QueryDispatchInfoArray(string departure_esr, string arrival_esr)
        {
            try
            {
                QueryDispatchInfoRequest request = new QueryDispatchInfoRequest() { Departure_esr = departure_esr, Arrival_esr = arrival_esr };
                List<QueryDispatchInfoResponse> response = (List<QueryDispatchInfoResponse>)this.Query(request);
                // One row per response entry and six fixed columns: date, description, number,
                // type, wagon owner and the empty flag; three entries give a 3×6 table, none gives
                // 0×6.
                string[,] ret = new string[response.Count, 6];
                for (int i = 0; i < response.Count; i++)
                {
                    ret[i, 0] = response[i].Date;
                    ret[i, 1] = response[i].Description;
                    ret[i, 2] = response[i].Number;
                    ret[i, 3] = response[i].Type;
                    ret[i, 4] = response[i].WagOwner;
                    ret[i, 5] = response[i].IsEmpty;
                }
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_dispatch_info_failed,
                    String.Format("queried list woth departure esr code = '{0}'", departure_esr), e);
            }
        }
        #endregion

        #region QueryPSTDList

        /// <summary>
        /// Sends the work-kind code with the departure and arrival ESR codes and returns the PSTD
        /// list unchanged.
        /// </summary>
        public List<QueryPSTDInfoResponse> QueryPSTDList(string WorkKindInfoCode, string Departure_esr, string Arrival_esr)
        {
            try
            {
                QueryPSTDInfoRequest request = new QueryPSTDInfoRequest()
                {
                    arrival_esr = Arrival_esr,
                    departure_esr = Departure_esr,
                    workKindInfoCode = WorkKindInfoCode,
                };
                List<QueryPSTDInfoResponse> response = (List<QueryPSTDInfoResponse>)this.Query(request);
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_pstd_info_failed,
                    String.Format("queried list woth departure esr code = '{0}', work kind = '{1}', arrival esr code = '{2}'", Departure_esr, WorkKindInfoCode, Arrival_esr), e);
            }
        }
        #endregion

        #region QueryPSTDArray

        /// <summary>
        /// Table form of QueryPSTDList with four columns per row: arrival date, departure date,
        /// number, request date; two entries yield string[2,4].
        /// </summary>
        public string[,] QueryPSTDArray(string WorkKindInfoCode, string Departure_esr, string Arrival_esr)
        {
            try
            {
                QueryPSTDInfoRequest request = new QueryPSTDInfoRequest()
                {
                    arrival_esr = Arrival_esr,
                    departure_esr = Departure_esr,
                    workKindInfoCode = WorkKindInfoCode,
                };
                List<QueryPSTDInfoResponse> response = (List<QueryPSTDInfoResponse>)this.Query(request);
                string[,] ret = new string[response.Count, 4];
                for (int i = 0; i < response.Count; i++)
                {
                    ret[i, 0] = response[i].ArrivalDate;
                    ret[i, 1] = response[i].DepartureDate;
                    ret[i, 2] = response[i].Number;
                    ret[i, 3] = response[i].ReqDate;
                }

                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_pstd_info_failed,
                    String.Format("queried list woth departure esr code = '{0}', work kind = '{1}', arrival esr code = '{2}'", Departure_esr, WorkKindInfoCode, Arrival_esr), e);
            }
        }
        #endregion

        #region QueryDocument
        /// <summary>
        /// Fetches one document by id; the bare id string is itself the request object, and the
        /// reply carries the serialized data plus metadata copied onto the result.
        /// </summary>
        public Document QueryDocument(string documentId, bool validate)
        {
            try
            {
                QueryDocumentResponse response = (QueryDocumentResponse)this.Query(documentId);
                // Deserialization receives this connection so the document can make its own later
                // calls through it; validate is passed through to it.
                Document document = Document.Deserialize(response.Data, response.Status, validate, this);
                document.Revision = response.Revision;
                document.Id = response.Id;
                document.Attachments = response.Attachments;
                document.SetXmlData(response.DocumentData);
                // The additional-info block is optional: when AdInfo is null every one of these
                // five properties is set to null rather than left at a default.
                document.MeasureEquipNum = response.AdInfo != null ? response.AdInfo.MeasureEquipNum : null;
                document.WagonVerifiedEmptyWeightDictionary = response.AdInfo != null ? response.AdInfo.WagonVerifiedEmptyWeightDictionary : null;
                document.BusinessUnitNum = response.AdInfo != null ? response.AdInfo.BusinessUnitNum : null;
                document.ForeignNotAccept = response.AdInfo == null ? (bool?)null : response.AdInfo.ForeignNotAccept;
                document.WarrantType = response.AdInfo == null ? (int?)null : response.AdInfo.WarrantType;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document id = '{0}'", documentId), e);
            }
        }

        /// <summary>
        /// Variant of QueryDocument that asks for the document under a named treatment; after the
        /// reply is received the document is filled exactly as in the other overload.
        /// </summary>
        public Document QueryDocument(string documentId, string treatment, bool validate)
        {
            try
            {
                QueryDocumentWithTreatmentResponse response = (QueryDocumentWithTreatmentResponse)this.Query(new QueryDocumentWithTreatmentRequest(documentId, treatment));
                Document document = Document.Deserialize(response.Data, response.Status, validate, this);
                document.Revision = response.Revision;
                document.Id = response.Id;
                document.Attachments = response.Attachments;
                document.SetXmlData(response.DocumentData);
                document.MeasureEquipNum = response.AdInfo != null ? response.AdInfo.MeasureEquipNum : null;
                document.WagonVerifiedEmptyWeightDictionary = response.AdInfo != null ? response.AdInfo.WagonVerifiedEmptyWeightDictionary : null;
                document.BusinessUnitNum = response.AdInfo != null ? response.AdInfo.BusinessUnitNum : null;
                document.ForeignNotAccept = response.AdInfo == null ? (bool?)null : response.AdInfo.ForeignNotAccept;
                document.WarrantType = response.AdInfo == null ? (int?)null : response.AdInfo.WarrantType;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_query_failed, String.Format("queried document id = '{0}'", documentId), e);
            }
        }

        #endregion


        #region EOrderLoadNumber

        /// <summary>
        /// Maps each load-number response field by field into a client EOrderLoadNumber, keeping
        /// the server order; an empty reply gives an empty list.
        /// </summary>
        public List<EOrderLoadNumber> QueryEOrderLoadNumber(string departureId, string arrivedId, string planLoadDate)
        {
            try
            {
                List<EOrderLoadNumberResponse> response = (List<EOrderLoadNumberResponse>)
                this.Query(new EOrderLoadNumberRequest(departureId, arrivedId, planLoadDate));
                List<EOrderLoadNumber> ret = new List<EOrderLoadNumber>();
                foreach (EOrderLoadNumberResponse r in response)
                {
                    ret.Add(new EOrderLoadNumber()
                    {
                        EONumber = r.EONumber,
                        Number = r.Number,
                        WagonCount = r.WagonCount,
                        WagonCountApproved = r.WagonCountApproved,
                        ConditionType = r.ConditionType,
                        ConditionText = r.ConditionText,
                        KRSCode = r.KRSCode,
                        KRSName = r.KRSName,
                        WagonOwnerCode = r.WagonOwnerCode,
                        WagonOwnerName = r.WagonOwnerName,
                        CargoEtsngCode = r.CargoEtsngCode,
                        CargoEtsngName = r.CargoEtsngName,
                        WagonCountAvailable = r.WagonCountAvailable,
                        DoubleOper = r.DoubleOper,
                        ShuttleTrain = r.ShuttleTrain,
                        Date = r.Date,
                        SenderCode = r.SenderCode,
                        SenderName = r.SenderName,
                        RecipientCode = r.RecipientCode,
                        RecipientName = r.RecipientName,
                        PayerCode = r.PayerCode,
                        PayerName = r.PayerName,
                        WagonProperty = r.WagonProperty,
                        EOrderId = r.EOrderId, 
                        EOrderIdMessplane = r.EOrderIdMessplane, 
                        EOrderLoadId = r.EOrderLoadId
                    });
                }
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_eorderloadnumber_query_failed,
                    e);
            }
        }

        /// <summary>
        /// Table form of the e-order load numbers: one row per response, 26 columns in the same
        /// order as the properties copied in QueryEOrderLoadNumber.
        /// </summary>
        public string[,] QueryEOrderLoadNumberArray(string departureId, string arrivedId, string planLoadDate)
        {
            try
            {

                List<EOrderLoadNumberResponse> response = (List<EOrderLoadNumberResponse>)
                this.Query(new EOrderLoadNumberRequest(departureId, arrivedId, planLoadDate));
                // Column count is fixed at 26, so columns 0 to 25 below must stay in step with it
                // if a field is added or removed.
                string[,] ret = new string[response.Count, 26];
                for (int i = 0; i < response.Count; i++)
                {
                    ret[i, 0] = response[i].EONumber;
                    ret[i, 1] = response[i].Number;
                    ret[i, 2] = response[i].WagonCount;
                    ret[i, 3] = response[i].WagonCountApproved;
                    ret[i, 4] = response[i].ConditionType;
                    ret[i, 5] = response[i].ConditionText;
                    ret[i, 6] = response[i].KRSCode;
                    ret[i, 7] = response[i].KRSName;
                    ret[i, 8] = response[i].WagonOwnerCode;
                    ret[i, 9] = response[i].WagonOwnerName;
                    ret[i, 10] = response[i].CargoEtsngCode;
                    ret[i, 11] = response[i].CargoEtsngName;
                    ret[i, 12] = response[i].WagonCountAvailable;
                    ret[i, 13] = response[i].DoubleOper;
                    ret[i, 14] = response[i].ShuttleTrain;
                    ret[i, 15] = response[i].Date;
                    ret[i, 16] = response[i].SenderCode;
                    ret[i, 17] = response[i].SenderName;
                    ret[i, 18] = response[i].RecipientCode;
                    ret[i, 19] = response[i].RecipientName;
                    ret[i, 20] = response[i].PayerCode;
                    ret[i, 21] = response[i].PayerName;
                    ret[i, 22] = response[i].WagonProperty;
                    ret[i, 23] = response[i].EOrderId;
                    ret[i, 24] = response[i].EOrderIdMessplane;
                    ret[i, 25] = response[i].EOrderLoadId;
                }
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_eorderloadnumber_query_failed,
                    e);
            }
        }





        #endregion

        /// <summary>
        /// Gu27 fetch wrapped in the document-query error code; the validate argument is accepted
        /// here but the call goes to the single-argument QueryGu27.
        /// </summary>
        public Gu27 QueryGu27(string documentId, bool validate)
        {
            try
            {
                return this.QueryGu27(documentId);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document id = '{0}'", documentId), e);
            }
        }
    
    
        /// <summary>
        /// Returns raw document bytes for the requested EPD format version, exactly as the server
        /// sent them.
        /// </summary>
        public byte[] QueryDocumentData(string documentId, int epdVersion)
        {
            try
            {
                GetDocumentDataRequest request = new GetDocumentDataRequest() { Id = documentId, EpdVersion = epdVersion };
                return (byte[])Query(request);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document data id = '{0}'", documentId), e);
            }
        }

        /// <summary>
        /// Returns raw Gu27 bytes for the requested Gu27 format version.
        /// </summary>
        public byte[] QueryGu27Data(string documentId, int gu27Version)
        {
            try
            {
                GetGu27DataRequest request = new GetGu27DataRequest() { Id = documentId, Gu27Version = gu27Version };
                return (byte[])Query(request);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document data id = '{0}'", documentId), e);
            }
        }


        /// <summary>
        /// Downloads a document archive and writes it to path, replacing any existing file; a null
        /// reply makes WriteAllBytes throw, which is wrapped like any other failure.
        /// </summary>
        public void QueryAndSaveDocumentArchive(string documentId, string path)
        {
            try
            {
                DocumentArchiveRequest request = new DocumentArchiveRequest() { Id = documentId };
                byte[] response = (byte[])Query(request);
                // Write errors such as a missing directory or a locked file are also caught below
                // and reported as a document query failure.
                File.WriteAllBytes(path, response);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document id = '{0}'", documentId), e);
            }
        }



        /// <summary>
        /// Returns the printable form of a document as bytes without touching the disk.
        /// </summary>
        public byte[] QueryDocumentPrintableForm(string documentId)
        {
            try
            {
                DocumentPrintableFormRequest request = new DocumentPrintableFormRequest { Id = documentId };
                byte[] response = (byte[])Query(request);
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document id = '{0}'", documentId), e);
            }
        }

        /// <summary>
        /// Same request as QueryDocumentPrintableForm, but the bytes are written to path,
        /// overwriting whatever is there.
        /// </summary>
        public void QueryAndSaveDocumentPrintableForm(string documentId, string path)
        {
            try
            {
                DocumentPrintableFormRequest request = new DocumentPrintableFormRequest { Id = documentId };
                byte[] response = (byte[])Query(request);
                File.WriteAllBytes(path, response);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document id = '{0}'", documentId), e);
            }
        }


        /// <summary>
        /// Downloads the Gu27 printable form and saves it to path; the error text names the id as a
        /// gu27 id.
        /// </summary>
        public void QueryAndSaveGu27PrintableForm(string gu27Id, string path)
        {
            try
            {
                Gu27PrintableFormRequest request = new Gu27PrintableFormRequest { Id = gu27Id };
                byte[] response = (byte[])Query(request);
                File.WriteAllBytes(path, response);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document gu27 id = '{0}'", gu27Id), e);
            }
        }

        /// <summary>
        /// Printable form of an Fdu92 record as bytes; failures carry the Fdu92-specific error
        /// code.
        /// </summary>
        public byte[] QueryFdu92PrintableForm(string fdu92Id)
        {
            try
            {
                Fdu92PrintableFormRequest request = new Fdu92PrintableFormRequest() { Id = fdu92Id };
                byte[] response = (byte[])Query(request);
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_fdu92_query_failed,
                    String.Format("queried fdu92 id = '{0}'", fdu92Id), e);
            }
        }

        /// <summary>
        /// Saves the Fdu92 printable form to path, replacing an existing file.
        /// </summary>
        public void QueryAndSaveFdu92PrintableForm(string fdu92Id, string path)
        {
            try
            {
                Fdu92PrintableFormRequest request = new Fdu92PrintableFormRequest { Id = fdu92Id };
                byte[] response = (byte[])Query(request);
                File.WriteAllBytes(path, response);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_fdu92_query_failed,
                    String.Format("queried fdu92 id = '{0}'", fdu92Id), e);
            }
        }

        /// <summary>
        /// Printable form of a Gu46 record as bytes, with Gu46-specific error reporting.
        /// </summary>
        public byte[] QueryGu46PrintableForm(string gu46Id)
        {
            try
            {
                Gu46PrintableFormRequest request = new Gu46PrintableFormRequest() { Id = gu46Id };
                byte[] response = (byte[])Query(request);
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_gu46_query_failed,
                    String.Format("queried gu46 id = '{0}'", gu46Id), e);
            }
        }

        /// <summary>
        /// Saves the Gu46 printable form to path, replacing an existing file.
        /// </summary>
        public void QueryAndSaveGu46PrintableForm(string gu46Id, string path)
        {
            try
            {
                Gu46PrintableFormRequest request = new Gu46PrintableFormRequest { Id = gu46Id };
                byte[] response = (byte[])Query(request);
                File.WriteAllBytes(path, response);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_gu46_query_failed,
                    String.Format("queried gu46 id = '{0}'", gu46Id), e);
            }
        }

        /// <summary>
        /// Printable form of a Gu45 record as bytes, with Gu45-specific error reporting.
        /// </summary>
        public byte[] QueryGu45PrintableForm(string gu45Id)
        {
            try
            {
                Gu45PrintableFormRequest request = new Gu45PrintableFormRequest() { Id = gu45Id };
                byte[] response = (byte[])Query(request);
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_gu45_query_failed,
                    String.Format("queried gu45 id = '{0}'", gu45Id), e);
            }
        }

        /// <summary>
        /// Saves the Gu45 printable form to path, replacing an existing file.
        /// </summary>
        public void QueryAndSaveGu45PrintableForm(string gu45Id, string path)
        {
            try
            {
                Gu45PrintableFormRequest request = new Gu45PrintableFormRequest { Id = gu45Id };
                byte[] response = (byte[])Query(request);
                File.WriteAllBytes(path, response);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_gu45_query_failed,
                    String.Format("queried gu45 id = '{0}'", gu45Id), e);
            }
        }

        #region

        /// <summary>
        /// Asks the server to reclaim a document; the reply value is ignored, so success means only
        /// that no exception came back.
        /// </summary>
        public void ReclaimDocument(string docId)
        {
            try
            {
                Query(new ReclaimDocumentRequest(docId));
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_reclamation_failed,
                    String.Format("queried document id = '{0}'", docId), e);
            }
        }

        /// <summary>
        /// Reclaims a Gu27 record; it shares the document reclamation error code with
        /// ReclaimDocument.
        /// </summary>
        public void ReclaimGu27(string gu27Id)
        {
            try
            {
                Query(new ReclaimGu27Request(gu27Id));
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_reclamation_failed,
                    String.Format("queried document gu27 id = '{0}'", gu27Id), e);
            }
        }

        #endregion

        #region

        /// <summary>
        /// Deletes a document on the server; any reply other than an exception counts as success.
        /// </summary>
        public void DeleteDocument(string docId)
        {
            try
            {
                Query(new DeleteDocumentRequest(docId));
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_deletion_failed,
                    String.Format("queried document id = '{0}'", docId), e);
            }
        }

        /// <summary>
        /// Deletes a Gu27 record; failures use the same document-deletion code as DeleteDocument.
        /// </summary>
        public void DeleteGu27(string gu27Id)
        {
            try
            {
                Query(new DeleteGu27Request(gu27Id));
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_deletion_failed,
                    String.Format("queried document gu27 id = '{0}'", gu27Id), e);
            }
        }

        #endregion

        #region QueryNextDocument

        /// <summary>
        /// Returns the first document whose revision is above the given one, or null when the
        /// server has nothing newer; it resumes from _modifications between calls instead of asking
        /// the server each time.
        /// </summary>
        public Document QueryNextDocument(int revision, bool validate)
        {
            try
            {
                // Example: cache {5:a, 7:b, 9:c}, revision 6. Entry 5 is skipped, revision becomes
                // 7 and b is fetched; if b still has revision 7 it is returned, otherwise c is
                // tried. Once the cache is exhausted, the server is asked for changes after the
                // last revision seen.
                do
                {
                    try
                    {
                        // Ascending keys matter: revision is raised to each key before the fetch,
                        // so a document that fails or has moved on is passed over and never
                        // retried by this walk.
                        foreach (KeyValuePair<int, String> pair in _modifications)
                        {
                            if (pair.Key > revision)
                            {
                                revision = pair.Key;

                                Document document = QueryDocument(pair.Value, validate);
                                // A document edited again since the list was built carries a newer
                                // revision; it is skipped here and turns up later under its new
                                // key.
                                if (document != null && document.Revision == pair.Key)
                                {
                                    return document;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only two specific server refusals are tolerated: the loop then asks for
                        // changes after the revision already advanced past the refused document,
                        // so the feed moves on instead of stopping.
                        string s = ex.ToString();
                        // Matching is done on the full exception text, inner exceptions included,
                        // because the server message arrives wrapped in ClientExceptions from
                        // QueryDocument.
                        if (!s.Contains("Згідно з картотекою довіреностей 3-х сторін") &&
                            !s.Contains("Операцію з документом може виконати тільки користувач, який є платником, одержувачем чи відправником"))
                        {
                            throw;
                        }
                    }
                }
                while ((_modifications = QueryModifications(revision)).Count != 0);
                // Reached only when the server returns an empty change list; the emptied cache is
                // kept, so the next call asks the server again.
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_document_query_failed,
                    String.Format("queried document revision = '{0}'", revision), e);
            }
        }

        #endregion

        /// <summary>
        /// Same revision walk as QueryNextDocument, but over DocumentChanged entries, so each
        /// document is fetched with the treatment recorded in its change entry.
        /// </summary>
        public Document QueryNextDocumentWithTreatment(int revision, bool validate)
        {
            try
            {
                do
                {
                    try
                    {
                        // The list is not sorted here; entries come in server order, and any entry
                        // at or below the running revision is skipped.
                        foreach (DocumentChanged documentChange in _document_changes)
                        {
                            if (documentChange.Revision > revision)
                            {
                                revision = documentChange.Revision;

                                Document document = QueryDocument(documentChange.Id, documentChange.Treatment, validate);
                                if (document != null && document.Revision == documentChange.Revision)
                                {
                                    return document;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string s = ex.ToString();
                        if (!s.Contains("Згідно з картотекою довіреностей 3-х сторін") &&
                            !s.Contains("Операцію з документом може виконати тільки користувач, який є платником, одержувачем чи відправником"))
                        {
                            throw;
                        }
                    }
                }
                while ((_document_changes = QueryDocumentChanges(revision)).Count != 0);
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_document_query_failed,
                    String.Format("queried document revision = '{0}'", revision), e);
            }
        }

        /// <summary>
        /// Gu27 feed following the same pattern, including tolerance of the two server refusals;
        /// revisions are int here while the list request takes a ulong.
        /// </summary>
        public Gu27 QueryNextGu27(int revision, bool validate)
        {
            try
            {
                do
                {
                    try
                    {
                        // The cache is rebuilt after each pass by casting the ulong keys from
                        // QueryGu27Changes to int and re-sorting them.
                        foreach (KeyValuePair<int, String> pair in _gu27_changes)
                        {
                            if (pair.Key > revision)
                            {
                                revision = pair.Key;

                                Gu27 document = QueryGu27(pair.Value, validate);
                                if (document != null && document.Revision == pair.Key)
                                {
                                    return document;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string s = ex.ToString();
                        if (!s.Contains("Згідно з картотекою довіреностей 3-х сторін") &&
                            !s.Contains("Операцію з документом може виконати тільки користувач, який є платником, одержувачем чи відправником"))
                        {
                            throw;
                        }
                    }
                }
                while ((_gu27_changes = new SortedDictionary<int, string>(QueryGu27Changes((ulong)revision).ToDictionary(p => (int)p.Key, p => p.Value))).Count != 0);
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_document_query_failed,
                    String.Format("queried document revision = '{0}'", revision), e);
            }
        }

        #region QueryDocuments
        /// <summary>
        /// Lazy feed of documents: each MoveNext calls QueryNextDocument from the last returned
        /// revision, so network calls and ClientExceptions happen during enumeration, not when this
        /// method is called.
        /// </summary>
        public IEnumerable<Document> QueryDocuments(int revision, bool validate)
        {
            Document document;
            while ((document = QueryNextDocument(revision, validate)) != null)
            {
                revision = document.Revision;
                yield return document;
            }
        }
        #endregion
        #region QueryDocumentsWithTreatment
        /// <summary>
        /// Lazy feed built on QueryNextDocumentWithTreatment; it ends the first time that method
        /// returns null.
        /// </summary>
        public IEnumerable<Document> QueryDocumentsWithTreatment(int revision, bool validate)
        {
            Document document;
            while ((document = QueryNextDocumentWithTreatment(revision, validate)) != null)
            {
                revision = document.Revision;
                yield return document;
            }
        }
        #endregion
        #region QueryGu27s
        /// <summary>
        /// Lazy Gu27 feed; the next fetch starts from the revision of the Gu27 just yielded.
        /// </summary>
        public IEnumerable<Gu27> QueryGu27s(int revision, bool validate)
        {
            Gu27 document;
            while ((document = QueryNextGu27(revision, validate)) != null)
            {
                revision = document.Revision;
                yield return document;
            }
        }
        #endregion

        #region SendAttachment

        /// <summary>
        /// The attachment writes itself through the shared commutator rather than through Query,
        /// and any failure is reported as an attachment sending error.
        /// </summary>
        public void SendAttachment(Attachment attachment)
        {
            try
            {
                attachment.Send(_commutator);
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_attachment_sending_failed, e);
            }
        }

        #endregion
        #region QueryAttachment

        /// <summary>
        /// Fetches attachment metadata and content by id and wraps it in a client Attachment.
        /// </summary>
        public Attachment QueryAttachment(string id)
        {
            try
            {
                AttachmentInfo attachmentInfo = (AttachmentInfo)this.Query(new AttachmentRequest(id));
                return new Attachment(attachmentInfo);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_attachment_query_failed, e);
            }
        }
        #endregion
        #region QueryAttachmentWithUserData

        /// <summary>
        /// Like QueryAttachment, but sends the request type that also asks for user data.
        /// </summary>
        public Attachment QueryAttachmentWithUserData(string id)
        {
            try
            {
                AttachmentInfo attachmentInfo = (AttachmentInfo)this.Query(new AttachmentWithUserDataRequest(id));
                return new Attachment(attachmentInfo);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_attachment_query_failed, e);
            }
        }
        #endregion
        #region DeleteAttachment

        /// <summary>
        /// Deletes an attachment by id; the server reply is discarded.
        /// </summary>
        public void DeleteAttachment(string id)
        {
            try
            {
                this.Query(new DeleteAttachmentRequest(id));
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_attachment_deletion_failed, e);
            }
        }
        #endregion

        #region Electronic data (EData)

        /// <summary>
        /// The EData object sends itself through the commutator directly.
        /// </summary>
        public void SendEData(EData eData)
        {
            try
            {
                eData.Send(_commutator);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_edata_sending_failed, e);
            }
        }

        /// <summary>
        /// Casts the reply to EDataInfo; a reply of another type raises InvalidCastException,
        /// reported as an EData query failure.
        /// </summary>
        public EData QueryEData(string id)
        {
            try
            {
                object returned = Query(new QueryEDataRequest { Id = id });

                EDataInfo eDataInfo = (EDataInfo)returned;
                return new EData(eDataInfo);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_edata_query_failed, ex);
            }
        }
        /// <summary>
        /// Looks up the EData linked to an attachment; the id string is converted to a 64-bit
        /// number first.
        /// </summary>
        public EData QueryEDataForAttachment(string attachmentId)
        {
            try
            {
                // A non-numeric id makes Convert.ToInt64 throw before anything is sent, and that
                // error is wrapped as an EData query failure.
                object returned = Query(new QueryEDataForCoverDocRequest { AttachmentId = Convert.ToInt64(attachmentId) });

                EDataInfo eDataInfo = (EDataInfo)returned;
                return new EData(eDataInfo);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_edata_query_failed, ex);
            }
        }

        /// <summary>
        /// Revision walk over _edata_changes; unlike the document feeds it has no inner catch, so a
        /// failed fetch ends the call with a ClientException.
        /// </summary>
        public EData QueryNextEData(ulong revision)
        {
            try
            {
                do
                {
                    foreach (var pair in _edata_changes)
                    {
                        if (pair.Key > revision)
                        {
                            revision = pair.Key;

                            var eData = QueryEData(pair.Value);

                            if (eData != null && eData.Revision == pair.Key)
                            {
                                return eData;
                            }
                        }
                    }
                }
                while ((_edata_changes = QueryEDataChanges(revision)).Count != 0);

                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_edata_query_failed,
                    String.Format("queried EData revision = '{0}'", revision), e);
            }
        }

        /// <summary>
        /// EData pushes its own update through the commutator; errors become an EData updating
        /// failure.
        /// </summary>
        public void UpdateEData(EData eData)
        {
            try
            {
                eData.Update(_commutator);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_edata_updating_failed, e);
            }
        }

        #endregion
        #region Electronic data mail package (PiPackage)

        /// <summary>
        /// Adds EData to the package named by piPackageId and returns the package as the server now
        /// holds it.
        /// </summary>
        public PiPackage AddEDataToPiPackage(EData eData, string piPackageId)
        {
            try
            {
                object returned = Query(new AddEDataToPiPackageRequest
                {
                    EData = eData.Core,
                    PiPackageId = piPackageId
                });

                var response = (AddEDataToPiPackageResponse)returned;

                // The caller's EData is changed in place: its core is replaced with the server's
                // copy from the reply.
                eData.Core = response.EData;

                return new PiPackage(response.PiPackage);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_add_edata_to_pipackage_failed, ex);
            }
        }

        /// <summary>
        /// Fetches one PiPackage by id and wraps the reply in a client PiPackage.
        /// </summary>
        public PiPackage QueryPiPackage(string id)
        {
            try
            {
                object returned = Query(new QueryPiPackageRequest { Id = id });

                PiPackageInfo piPackageInfo = (PiPackageInfo)returned;
                return new PiPackage(piPackageInfo);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_pipackage_query_failed, ex);
            }
        }

        /// <summary>
        /// Fetches wagon technical info by id and wraps it in the client WagonTechInfo type.
        /// </summary>
        public WagonTechInfo QueryWagonTechInfo(string id)
        {
            try
            {
                WagTechInfo wagTechInfo = (WagTechInfo)this.Query(new QueryWagonTechInfoRequest { Id = id });

                return new WagonTechInfo(wagTechInfo);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_wagoninfo_query_failed, ex);
            }
        }

        /// <summary>
        /// Sends a list of wagon numbers and returns the server's HTML text as a single string.
        /// </summary>
        public string QueryWagonTechInfoHTML(List<string> wagonNumbers)
        {
            try
            {
                string wagTechInfo = (string)this.Query(new QueryWagonTechInfoHTMLRequest { wagonNumbers = wagonNumbers });
                return wagTechInfo;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_wagoninfo_query_failed, ex);
            }
        }

        /// <summary>
        /// Revision walk over _piPackage_changes, following QueryNextEData step for step.
        /// </summary>
        public PiPackage QueryNextPiPackage(ulong revision)
        {
            try
            {
                do
                {
                    foreach (var pair in _piPackage_changes)
                    {
                        if (pair.Key > revision)
                        {
                            revision = pair.Key;

                            var piPackage = QueryPiPackage(pair.Value);

                            if (piPackage != null && piPackage.Revision == pair.Key)
                            {
                                return piPackage;
                            }
                        }
                    }
                }
                while ((_piPackage_changes = QueryPiPackageChanges(revision)).Count != 0);

                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_pipackage_query_failed,
                    String.Format("queried PiPackage revision = '{0}'", revision), e);
            }
        }

        #endregion

        #region QueryPiPackages/Datas
        /// <summary>
        /// Lazy PiPackage feed; each step restarts QueryNextPiPackage from the revision just
        /// returned.
        /// </summary>
        public IEnumerable<PiPackage> QueryPiPackages(ulong revision)
        {
            PiPackage pi;
            while ((pi = QueryNextPiPackage(revision)) != null)
            {
                revision = (ulong)pi.Revision;
                yield return pi;
            }
        }

        /// <summary>
        /// Lazy EData feed following the same chaining as QueryPiPackages.
        /// </summary>
        public IEnumerable<EData> QueryEDatas(ulong revision)
        {
            EData ed;
            while ((ed = QueryNextEData(revision)) != null)
            {
                revision = (ulong)ed.Revision;
                yield return ed;
            }
        }
        #endregion

        /// <summary>
        /// Copies the server's revision-id pairs into a fresh sorted map so callers can walk them
        /// in ascending order regardless of the order received.
        /// </summary>
        SortedDictionary<ulong, string> QueryEDataChanges(ulong revision)
        {
            SortedDictionary<ulong, string> result = new SortedDictionary<ulong, string>();
            foreach (KeyValuePair<ulong, string> pair in (IEnumerable<KeyValuePair<ulong, String>>)this.Query(
                new EDataListRequest() { Revision = revision }))
            {
                // Add throws on a repeated revision key, which ends the surrounding QueryNext…
                // call with a ClientException.
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        /// PiPackage counterpart of QueryEDataChanges: sorted copy of the server's revision-to-id
        /// list after the given revision.
        /// </summary>
        SortedDictionary<ulong, string> QueryPiPackageChanges(ulong revision)
        {
            SortedDictionary<ulong, string> result = new SortedDictionary<ulong, string>();
            foreach (KeyValuePair<ulong, string> pair in (IEnumerable<KeyValuePair<ulong, String>>)this.Query(
                new PiPackageListRequest() { Revision = revision }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        #region Send/Receive Request/Response
        /// <summary>
        /// The single request-reply primitive; it assumes the next object read from the stream is
        /// the reply to the request just sent.
        /// </summary>
        public object Query(object request)
        {
            _commutator.Send(request);
            object response = _commutator.Receive();
            // The server reports failures by sending an exception object as the reply; it is
            // thrown here as is, and the calling method usually wraps it.
            Exception exception = response as Exception;
            if (exception != null)
            {
                throw exception;
            }
            return response;
        }

        /// <summary>
        /// Fetches one Gu27 by id; it is always deserialized with validate false and this
        /// connection passed in.
        /// </summary>
        public Gu27 QueryGu27(string gu27Id)
        {
            try
            {
                QueryGu27Response response = (QueryGu27Response)this.Query(new QueryGu27Request { Id = gu27Id });
                Gu27 document = Gu27.Deserialize(response.Data, response.Status, false, this);
                document.Revision = response.Revision;
                document.Id = response.Id;
                document.SetXmlData(response.DocumentData);
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_document_query_failed,
                    String.Format("queried document id = '{0}'", gu27Id), e);
            }
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Disposes the TCP connection and clears the field; a second call disposes nothing, since
        /// using accepts a null resource.
        /// </summary>
        public void Dispose()
        {
            using (_connection) { _connection = null; }
        }
        #endregion


        #region QueryETechPdSaldo

        /// <summary>
        /// Converts each balance response into an ETechPdSaldo, keeping the server order.
        /// </summary>
        public List<ETechPdSaldo> QueryETechPdSaldo()
        {

            try
            {
                List<QueryETechPdSaldoResponse> response = (List<QueryETechPdSaldoResponse>)
                this.Query(new QueryETechPdSaldoRequest());
                List<ETechPdSaldo> ret = new List<ETechPdSaldo>();
                foreach (QueryETechPdSaldoResponse r in response)
                {
                    ret.Add(new ETechPdSaldo()
                    {
                        PayerCode = r.PayerCode,
                        RwCode = r.RwCode,
                        RwName = r.RwName,
                        AgreeId = r.AgreeId,
                        Saldo_UAH = r.Saldo_UAH,
                        Saldo_USD = r.Saldo_USD,
                        Saldo = r.Saldo,
                        SaldoDateTime = r.SaldoDateTime,
                    });
                }
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_etechpdsaldo_query_failed,
                    e);
            }
        }

        /// <summary>
        /// Table form of the balances with eight columns: payer code, railway code and name,
        /// agreement id, three balance values and the balance time.
        /// </summary>
        public string[,] QueryETechPdSaldoArray()
        {
            try
            {

                List<QueryETechPdSaldoResponse> response = (List<QueryETechPdSaldoResponse>)
                this.Query(new QueryETechPdSaldoRequest());
                string[,] ret = new string[response.Count, 8];
                for (int i = 0; i < response.Count; i++)
                {
                    ret[i, 0] = response[i].PayerCode;
                    ret[i, 1] = response[i].RwCode;
                    ret[i, 2] = response[i].RwName;
                    ret[i, 3] = response[i].AgreeId;
                    ret[i, 4] = response[i].Saldo_UAH;
                    ret[i, 5] = response[i].Saldo_USD;
                    ret[i, 6] = response[i].Saldo;
                    ret[i, 7] = response[i].SaldoDateTime;
                }
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_etechpdsaldo_query_failed,
                    e);
            }
        }



        #endregion

        #region Fdu92

        /// <summary>
        /// Looks up an Fdu92 by registration ESR and number; the id is taken from the reply because
        /// the caller does not know it.
        /// </summary>
        public Fdu92 QueryFdu92_ByNumber(string _registration_esr, string _registration_num)
        {
            try
            {
                QueryFdu92Response response = (QueryFdu92Response)this.Query(new QueryFdu92Request_ByNumber
                {
                    registration_esr = _registration_esr,
                    registration_num = _registration_num,
                });
                Fdu92 document = Fdu92.Deserialize(response.Id, response.Data, response.Status);
                document.Revision = response.Revision;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_fdu92_query_failed, e);
            }
        }

        /// <summary>
        /// Fetches an Fdu92 by id; the id given by the caller, not one from the reply, is passed to
        /// Deserialize.
        /// </summary>
        public Fdu92 QueryFdu92(string fdu92Id, bool validate)
        {
            try
            {
                QueryFdu92Response response = (QueryFdu92Response)this.Query(new QueryFdu92Request { Id = fdu92Id });
                Fdu92 document = Fdu92.Deserialize(fdu92Id, response.Data, response.Status);
                document.Revision = response.Revision;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_fdu92_query_failed,
                    String.Format("queried document id = '{0}'", fdu92Id), e);
            }
        }

        /// <summary>
        /// Revision walk over _fdu92_changes with ulong revisions; the cache is refilled from
        /// QueryFdu92Changes(ulong).
        /// </summary>
        public Fdu92 QueryNextFdu92(ulong revision, bool validate)
        {
            try
            {
                do
                {
                    foreach (KeyValuePair<ulong, String> pair in _fdu92_changes)
                    {
                        if (pair.Key > revision)
                        {
                            revision = pair.Key;

                            Fdu92 document = QueryFdu92(pair.Value, validate);
                            if (document != null && document.Revision == pair.Key)
                            {
                                return document;
                            }
                        }
                    }
                }
                while ((_fdu92_changes = QueryFdu92Changes(revision)).Count != 0);
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_fdu92_query_failed,
                    String.Format("queried fdu92 revision = '{0}'", revision), e);
            }
        }

        /// <summary>
        /// Lazy Fdu92 feed chaining QueryNextFdu92 from each returned revision.
        /// </summary>
        public IEnumerable<Fdu92> QueryFdu92s(ulong revision, bool validate)
        {
            Fdu92 document;
            while ((document = QueryNextFdu92(revision, validate)) != null)
            {
                revision = document.Revision;
                yield return document;
            }
        }

        /// <summary>
        /// Sends an Fdu92 rejection; there is no try block here, so a server exception reaches the
        /// caller without a ClientException wrapper.
        /// </summary>
        public void RejectFdu92(string fdu92Id)
        {
            LordaLia.Gohub.Protocol.RejectFdu92Request request = new LordaLia.Gohub.Protocol.RejectFdu92Request();
            request.Id = fdu92Id;
            this.Query(request);
        }
        #endregion

        #region Gu46

        /// <summary>
        /// Fetches a Gu46 by id, then sets its revision and id from the reply.
        /// </summary>
        public Gu46 QueryGu46(string gu46Id, bool validate)
        {
            try
            {
                QueryGu46Response response = (QueryGu46Response)this.Query(new QueryGu46Request { Id = gu46Id });
                Gu46 document = Gu46.Deserialize(gu46Id, response.Data, response.Status);
                document.Revision = response.Revision;
                document.Id = response.Id;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_gu46_query_failed,
                    String.Format("queried document id = '{0}'", gu46Id), e);
            }
        }

        /// <summary>
        /// Revision walk over _gu46_changes, refilled from QueryGu46Changes once exhausted.
        /// </summary>
        public Gu46 QueryNextGu46(ulong revision, bool validate)
        {
            try
            {
                do
                {
                    foreach (KeyValuePair<ulong, String> pair in _gu46_changes)
                    {
                        if (pair.Key > revision)
                        {
                            revision = pair.Key;

                            Gu46 document = QueryGu46(pair.Value, validate);
                            if (document != null && document.Revision == pair.Key)
                            {
                                return document;
                            }
                        }
                    }
                }
                while ((_gu46_changes = QueryGu46Changes(revision)).Count != 0);
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_gu46_query_failed,
                    String.Format("queried gu46 revision = '{0}'", revision), e);
            }
        }

        /// <summary>
        /// Lazy Gu46 feed chaining QueryNextGu46 from each returned revision.
        /// </summary>
        public IEnumerable<Gu46> QueryGu46s(ulong revision, bool validate)
        {
            Gu46 document;
            while ((document = QueryNextGu46(revision, validate)) != null)
            {
                revision = document.Revision;
                yield return document;
            }
        }

        /// <summary>
        /// Sends a Gu46 rejection; like RejectFdu92, server errors propagate unwrapped.
        /// </summary>
        public void RejectGu46(string gu46Id)
        {
            LordaLia.Gohub.Protocol.RejectGu46Request request = new LordaLia.Gohub.Protocol.RejectGu46Request();
            request.Id = gu46Id;
            this.Query(request);
        }

        /// <summary>
        /// Looks up a Gu46 by registration ESR and number, taking the id from the reply.
        /// </summary>
        public Gu46 QueryGu46_ByNumber(string _registration_esr, string _registration_num)
        {
            try
            {
                QueryGu46Response response = (QueryGu46Response)this.Query(new QueryGu46Request_ByNumber
                {
                    registration_esr = _registration_esr,
                    registration_num = _registration_num,
                });
                Gu46 document = Gu46.Deserialize(response.Id, response.Data, response.Status);
                document.Revision = response.Revision;
                document.Id = response.Id;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_gu46_query_failed, e);
            }
        }
        #endregion

        #region Gu45
        /// <summary>
        /// Gu45 lookup needs registration date as well as ESR and number; the id and revision come
        /// from the reply.
        /// </summary>
        public Gu45 QueryGu45_ByNumber(
            string _registration_esr,
            string _registration_num,
            string _registration_date)
        {
            try
            {
                QueryGu45Response response = (QueryGu45Response)this.Query(new QueryGu45Request_ByNumber
                {
                    registration_esr = _registration_esr,
                    registration_num = _registration_num,
                    registration_date = _registration_date,
                });
                Gu45 document = Gu45.Deserialize(response.Data, response.Status);
                document.Revision = response.Revision;
                document.Id = response.Id;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_gu45_query_failed, e);
            }
        }

        /// <summary>
        /// Fetches a Gu45 by id; Gu45 deserialization takes only data and status, and validate is
        /// not passed on.
        /// </summary>
        public Gu45 QueryGu45(string gu45Id, bool validate)
        {
            try
            {
                QueryGu45Response response = (QueryGu45Response)this.Query(new QueryGu45Request { Id = gu45Id });
                Gu45 document = Gu45.Deserialize(response.Data, response.Status);
                document.Revision = response.Revision;
                document.Id = response.Id;
                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_gu45_query_failed,
                    String.Format("queried document id = '{0}'", gu45Id), e);
            }
        }

        /// <summary>
        /// Revision walk over _gu45_changes, refilled from QueryGu45Changes.
        /// </summary>
        public Gu45 QueryNextGu45(ulong revision, bool validate)
        {
            try
            {
                do
                {
                    foreach (KeyValuePair<ulong, String> pair in _gu45_changes)
                    {
                        if (pair.Key > revision)
                        {
                            revision = pair.Key;

                            Gu45 document = QueryGu45(pair.Value, validate);
                            if (document != null && document.Revision == pair.Key)
                            {
                                return document;
                            }
                        }
                    }
                }
                while ((_gu45_changes = QueryGu45Changes(revision)).Count != 0);
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_next_gu45_query_failed,
                    String.Format("queried gu45 revision = '{0}'", revision), e);
            }
        }

        /// <summary>
        /// Lazy Gu45 feed chaining QueryNextGu45 from each returned revision.
        /// </summary>
        public IEnumerable<Gu45> QueryGu45s(ulong revision, bool validate)
        {
            Gu45 document;
            while ((document = QueryNextGu45(revision, validate)) != null)
            {
                revision = document.Revision;
                yield return document;
            }
        }
        #endregion

        #region QueryChanges
        /// <summary>
        /// Asks for documents changed after revision, using the current filter, and returns them
        /// sorted by revision for QueryNextDocument.
        /// </summary>
        SortedDictionary<int, string> QueryModifications(int revision)
        {
            SortedDictionary<int, string> result = new SortedDictionary<int, string>();
            foreach (KeyValuePair<int, string> pair in (IEnumerable<KeyValuePair<int, String>>)this.Query(
                new DocumentListRequest()
                        {
                            Revision = revision,
                            Filter = _documentFilter
                        }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        /// Copies each change entry into a new DocumentChanged so the cached list holds only id,
        /// revision and treatment.
        /// </summary>
        List<DocumentChanged> QueryDocumentChanges(int revision)
        {
            List<DocumentChanged> result = new List<DocumentChanged>();
            foreach (DocumentChanged pair in (IEnumerable<DocumentChanged>)this.Query(
                new DocumentChangesRequest()
                {
                    Revision = revision,
                    Filter = _documentFilter
                }))
            {
                result.Add(new DocumentChanged { Id = pair.Id, Revision = pair.Revision, Treatment = pair.Treatment });
            }
            return result;
        }

        /// <summary>
        /// Gu27 change list after the given revision; no filter is sent with it.
        /// </summary>
        SortedDictionary<ulong, string> QueryGu27Changes(ulong revision)
        {
            SortedDictionary<ulong, string> result = new SortedDictionary<ulong, string>();
            foreach (KeyValuePair<ulong, string> pair in (IEnumerable<KeyValuePair<ulong, String>>)this.Query(
                new Gu27ListRequest()
                {
                    Revision = revision,
                }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        /// Builds an int-keyed revision map from a filtered DocumentListRequest, the same request
        /// that QueryModifications sends.
        /// </summary>
        SortedDictionary<int, string> QueryFdu92Changes(int revision)
        {
            SortedDictionary<int, string> result = new SortedDictionary<int, string>();
            foreach (KeyValuePair<int, string> pair in (IEnumerable<KeyValuePair<int, String>>)this.Query(
                new DocumentListRequest()
                {
                    Revision = revision,
                    Filter = _documentFilter
                }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }
        /// <summary>
        /// Fdu92 change list after the given revision, sorted by revision; QueryNextFdu92 uses this
        /// ulong overload.
        /// </summary>
        SortedDictionary<ulong, string> QueryFdu92Changes(ulong revision)
        {
            SortedDictionary<ulong, string> result = new SortedDictionary<ulong, string>();
            foreach (KeyValuePair<ulong, string> pair in (IEnumerable<KeyValuePair<ulong, String>>)this.Query(
                new Fdu92ListRequest()
                {
                    Revision = revision,
                }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        /// Gu46 change list after the given revision, sorted by revision.
        /// </summary>
        SortedDictionary<ulong, string> QueryGu46Changes(ulong revision)
        {
            SortedDictionary<ulong, string> result = new SortedDictionary<ulong, string>();
            foreach (KeyValuePair<ulong, string> pair in (IEnumerable<KeyValuePair<ulong, String>>)this.Query(
                new Gu46ListRequest()
                {
                    Revision = revision,
                }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        /// Gu45 change list after the given revision, sorted by revision.
        /// </summary>
        SortedDictionary<ulong, string> QueryGu45Changes(ulong revision)
        {
            SortedDictionary<ulong, string> result = new SortedDictionary<ulong, string>();
            foreach (KeyValuePair<ulong, string> pair in (IEnumerable<KeyValuePair<ulong, String>>)this.Query(
                new Gu45ListRequest()
                {
                    Revision = revision,
                }))
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }
        #endregion

        #region CA


        /// <summary>
        /// Transport callback given to SignerManager: sends the raw CA request bytes and returns
        /// the raw reply bytes over this connection.
        /// </summary>
        private byte[] QueryCA(byte[] requesrBytes)
        {
            return (byte[])Query(new CARequest(requesrBytes));
        }

        #endregion

        /// <summary>
        /// Dropping the cache makes the next QueryNextDocument ask the server again with the new
        /// filter instead of serving ids chosen under the old one.
        /// </summary>
        private void OnDocumentFilterChanged(DocumentListFilter sender)
        {
            _modifications = new SortedDictionary<int, string>();
        }

        #region Sign Requestor
        /// <summary>
        /// Opens a key on a hardware token picked by key type and device index, the same indexes
        /// listed by GetKeysString.
        /// </summary>
        public void OpenPrivateKeyToken(String password, int key_type_index, int key_device_index)
        {
            SignerManager.Instance.OpenPrivateKeyToken(password, key_type_index, key_device_index);
        }

        public void OpenPrivateKey(String password)
        {
            SignerManager.Instance.OpenPrivateKey(password);
        }

        public void OpenPrivateKey(String password, string keyFileName)
        {
            SignerManager.Instance.OpenPrivateKey(password, keyFileName);
        }

        public void OpenPrivateKey(String password, byte[] keyBinary)
        {
            SignerManager.Instance.OpenPrivateKey(password, keyBinary);
        }

        /// <summary>
        /// Cached key media list; it is filled on first use by the getters below and only refreshed
        /// explicitly through UpdateKeysList.
        /// </summary>
        List<CryptoMedias> _KeysList = new List<CryptoMedias>();

        /// <summary>
        /// Fills the cache on first use; an empty result is treated as not loaded, so it is fetched
        /// again on every later call.
        /// </summary>
        public List<CryptoMedias> GetKeysList()
        {
            if (_KeysList == null || _KeysList.Count < 1)
            {
                this.UpdateKeysList();
            }
            return _KeysList;
        }

        /// <summary>
        /// Builds one line per medium and a tab-indented line per device; a medium with one device
        /// gives "Name: X Index: 0\n\tName: Y Index: 0\n".
        /// </summary>
        public String GetKeysString()
        {
            if (_KeysList == null || _KeysList.Count < 1)
            {
                this.UpdateKeysList();
            }

            string retStr = "";
            foreach (CryptoMedias tmp in _KeysList)
            {
                retStr += String.Format("Name: {0} Index: {1}\n", tmp.Name, tmp.Index);
                if (tmp.Devices != null && tmp.Devices.Count > 0)
                {
                    foreach (CryptoDevices subtmp in tmp.Devices)
                    {
                        retStr += String.Format("\tName: {0} Index: {1}\n", subtmp.name, subtmp.index);
                    }
                }
            }
            return retStr;
        }

        /// <summary>
        /// Returns the medium at the list position; an index outside 0..Count-1 makes the list
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public CryptoMedias GetKeyByIndex(int index)
        {
            if (_KeysList == null || _KeysList.Count < 1)
            {
                this.UpdateKeysList();
            }
            return (_KeysList[index]);
        }

        /// <summary>
        /// Loads the list if needed and returns how many media it holds.
        /// </summary>
        public int GetKeysListCount()
        {
            if (_KeysList == null || _KeysList.Count < 1)
            {
                this.UpdateKeysList();
            }
            return _KeysList.Count;
        }

        /// <summary>
        /// Replaces the cache with SignerManager's current list; it returns true in every case.
        /// </summary>
        public bool UpdateKeysList()
        {
            _KeysList = SignerManager.Instance.GetKeysList();
            return true;
        }

        /// <summary>
        /// Passes the password to SignerManager to remove old certificates.
        /// </summary>
        public void DeleteOldCertsCskUz(String password)
        {
            SignerManager.Instance.DeleteOldCertsCskUz(password);
        }

        /// <summary>
        /// Closes the key held by the shared SignerManager, which affects every user of that
        /// instance.
        /// </summary>
        public void ClosePrivateKey()
        {
            SignerManager.Instance.ClosePrivateKey();
        }

        /// <summary>
        /// Read on each access from SignerManager, so it reflects whatever key is currently open.
        /// </summary>
        public SignerInfo SignerInfo
        {
            get
            {
                return SignerManager.Instance.SignerInfo();
            }
        }

        #endregion

        #region

        /// <summary>
        /// Returns the list of months the server offers, cast directly from the reply.
        /// </summary>
        public List<string> QueryMPMonths()
        {
            try
            {
                List<string> res = (List<string>)this.Query(new MPMonthRequest());
                return res;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_mp_months_query_failed,
                    e);
            }
        }

        /// <summary>
        /// Joins the months with single spaces; an empty list gives an empty string.
        /// </summary>
        public string QueryMPMonthsString()
        {
            try
            {
                List<string> res = this.QueryMPMonths();
                string ret = string.Join(" ", res.ToArray());
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_mp_months_query_failed,
                    e);
            }
        }

        /// <summary>
        /// Returns the orders for month m as raw bytes.
        /// </summary>
        public byte[] QueryOrdersForMonth(string m)
        {
            try
            {
                byte[] response = (byte[])Query(new OrderMPRequest { month = m });
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_orders_of_months_query_failed,
                    String.Format("queried month = '{0}'", m), e);
            }
        }

        /// <summary>
        /// Same request with login and password added to it.
        /// </summary>
        public byte[] QueryOrdersForMonth(string m, string lgn, string pswd)
        {
            try
            {
                byte[] response = (byte[])Query(new OrderMPRequest { month = m, login = lgn, password = pswd });
                return response;
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_orders_of_months_query_failed,
                    String.Format("queried month = '{0}'", m), e);
            }
        }

        /// <summary>
        /// Decodes the reply as UTF-8 text and writes it to path; a null reply leaves the file
        /// untouched and raises no error.
        /// </summary>
        public void QueryAndSaveOrdersForMonth(string m, string path)
        {
            try
            {
                byte[] response = (byte[])Query(new OrderMPRequest { month = m });
                if (response != null)
                {
                    File.WriteAllText(path, System.Text.Encoding.UTF8.GetString(response));
                }
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_orders_of_months_query_failed,
                    String.Format("queried month = '{0}'", m), e);
            }
        }

        /// <summary>
        /// Credentialed variant of QueryAndSaveOrdersForMonth with the same null handling.
        /// </summary>
        public void QueryAndSaveOrdersForMonth(string m, string login, string password, string path)
        {
            try
            {
                byte[] response = (byte[])Query(new OrderMPRequest { month = m, login = login, password = password });
                if (response != null)
                {
                    File.WriteAllText(path, System.Text.Encoding.UTF8.GetString(response));
                }
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_orders_of_months_query_failed,
                    String.Format("queried month = '{0}'", m), e);
            }
        }


        #endregion

        #region InformServicesDoc

        /// <summary>
        /// Fetches one inform-services document by numeric id and copies every field of the reply
        /// into the client object.
        /// </summary>
        public InformServicesDoc QueryInformServicesDoc(ulong id)
        {
            try
            {
                QueryDocInformServicesResponse res =
                (QueryDocInformServicesResponse)this.Query(
                    new QueryDocInformServicesRequest
                    {
                        Id = id
                    });
                InformServicesDoc ret = new InformServicesDoc
                {
                    Id = res.Id, 
                    Revision=res.Revision, 
                    Comment=res.Comment, 
                    CreatedDate=res.CreatedDate, 
                    DocDate=res.DocDate,
                    FileBody=res.FileBody, 
                    FileName=res.FileName, 
                    FileBodyXML=res.FileBodyXML,
                    IsEmpty=res.IsEmpty
                };
                return ret;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_inform_services_doc_query_failed,
                    string.Format("queried inform services doc id: {0}", id), e);
            }
        }

        /// <summary>
        /// Returns ids of documents changed since minRevision; a null reply or a null id list
        /// becomes an empty list.
        /// </summary>
        List<ulong> QueryChangesInformServices(ulong minRevision)
        {
            try
            {
                QueryChangesInformServicesUZResponse res = (QueryChangesInformServicesUZResponse)this.Query(
                    new QueryChangesInformServicesUZRequest { MinRevision = minRevision }
                );
                if (res != null && res.changesInfServDocIdents != null)
                    return res.changesInfServDocIdents;
                else
                    return new List<ulong>();
            }
            catch (Exception e)
            {
                throw new ClientException(
                    ClientError.Code.gohub_query_changes_inform_services_failed,
                    string.Format("queried inform services doc minRevision: {0}", minRevision), e);
            }
        }

        /// <summary>
        /// Asks for changes on every call without caching and returns the first listed document
        /// whose FileBody is set; documents without a body are skipped.
        /// </summary>
        public InformServicesDoc QueryNextInformServicesDoc(ulong revision)
        {
            try
            {
                var changes = QueryChangesInformServices(revision);
                foreach (ulong docid in changes)
                {
                    var doc = QueryInformServicesDoc(docid);
                    if (doc.FileBody != null)
                        return doc;
                }
                return null;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_query_next_inform_services_document_failed,
                    string.Format("queried next inform services document revision = '{0}'", revision), e);
            }
        }

        /// <summary>
        /// Lazy feed that restarts from the revision of each returned document; a null revision
        /// restarts from 0.
        /// </summary>
        public IEnumerable<InformServicesDoc> QueryInformServicesDocs(ulong revision)
        {
            InformServicesDoc document;
            while ((document = QueryNextInformServicesDoc(revision)) != null)
            {
                revision = (ulong)(document.Revision ?? 0);
                yield return document;
            }
        }

        #endregion
    }
}
