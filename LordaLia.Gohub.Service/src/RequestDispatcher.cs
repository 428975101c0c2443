/*
 * Routes request objects to storage or crypto operations. Dispatch uses reflection to find the
 * public Handle overload that accepts the item's runtime type, invokes it, and unwraps
 * TargetInvocationException so callers see the handler's own exception. Most overloads pass
 * request fields to IStorage and return its result unchanged. A few adapt the call: the delete and
 * reclaim handlers return true, AddEDataToPiPackage pairs the input with the new package, OrderMP
 * chooses a storage overload by credentials, and CARequest goes to Crypto. Both dependencies are
 * set in the constructor and never replaced.
 */
using System;
using System.Collections.Generic;
using LordaLia.Gohub.Protocol;
using LordaLia.Gohub.Common;

namespace LordaLia.Gohub.Service {
    class RequestDispatcher {
        private IStorage _Storage;

        private Crypto _crypto;

        public RequestDispatcher(IStorage storage, Crypto crypto) {
            _Storage = storage;
            _crypto = crypto;
        }

        /// <summary>
        /// Whatever response StoreDocument produces is returned as is.
        /// </summary>
        public SendDocumentResponse Handle(SendDocumentRequest request) {
            return
                _Storage.StoreDocument(
                    request.Bytes,
                    request.SignerName,
                    request.Attachments,
                    request.AdInfo
                    );
        }

        public GetDocumentInfoResponse Handle(GetDocumentInfoRequest request) {
            return
                _Storage.GetDocumentInfo(
                    request.Bytes
                    );
        }

        /// <summary>
        /// GU-46 uses the same argument set in StoreGu46 below.
        /// </summary>
        public SendFdu92Response Handle(SendFdu92Request request) {
            return
                _Storage.StoreFdu92(
                    request.Id,
                    request.Bytes,
                    request.SignerName,
                    request.PayerCode,
                    request.PayerName
                    );
        }
        public RejectFdu92Response Handle(RejectFdu92Request request) {
            return
                _Storage.RejectFdu92(
                    request.Id
                    );
        }
        public RejectGu46Response Handle(RejectGu46Request request) {
            return
                _Storage.RejectGu46(
                    request.Id
                    );
        }
        public SendGu46Response Handle(SendGu46Request request) {
            return
                _Storage.StoreGu46(
                    request.Id,
                    request.Bytes,
                    request.SignerName,
                    request.PayerCode,
                    request.PayerName
                    );
        }

        /// <summary>
        /// Arrived documents return the same response type as sent ones, but the receiver name is
        /// passed where StoreDocument takes the signer.
        /// </summary>
        public SendDocumentResponse Handle(SendArrivedDocumentRequest request) {
            return
                _Storage.StoreReceivedDocument(
                    request.DocId,
                    request.Bytes,
                    request.ReceiverName,
                    request.AdInfo
                    );
        }

        /// <summary>
        /// Because Dispatch matches on runtime type, a bare string item is treated as the id of a
        /// document query.
        /// </summary>
        public QueryDocumentResponse Handle(string id) {
            return _Storage.QueryDocument(id);
        }

        /// <summary>
        /// Load numbers are looked up by departure id, arrival id and planned load date.
        /// </summary>
        public List<EOrderLoadNumberResponse> Handle(EOrderLoadNumberRequest request) {
            return _Storage.GetEOrderLoadNumbers(request.DepartureId, request.ArrivedId, request.PlanLoadDate);
        }

        public QueryDocumentWithTreatmentResponse Handle(QueryDocumentWithTreatmentRequest request) {
            return _Storage.QueryDocumentByTreatment(request.Id, request.Treatment);
        }

        public List<QueryDispatchInfoResponse> Handle(QueryDispatchInfoRequest request) {
            return _Storage.GetDispatchInfo(request.Departure_esr, request.Arrival_esr);
        }

        public List<QueryPSTDInfoResponse> Handle(QueryPSTDInfoRequest request) {
            return _Storage.GetPSTDInfo(request.workKindInfoCode, request.departure_esr, request.arrival_esr);
        }
        public QueryGu27Response Handle(QueryGu27Request request) {
            return _Storage.QueryGu27(request.Id);
        }

        public EDataInfo Handle(QueryEDataRequest request) {
            return _Storage.QueryEData(request.Id);
        }

        public EDataInfo Handle(QueryEDataForCoverDocRequest request) {
            return _Storage.QueryEDataForCoverDoc(request.AttachmentId);
        }
        

        public PiPackageInfo Handle(QueryPiPackageRequest request) {
            return _Storage.QueryPiPackage(request.Id);
        }

        public WagTechInfo Handle(QueryWagonTechInfoRequest request) {
            return _Storage.QueryWagonTechInfo(request.Id);
        }

        public string Handle(QueryWagonTechInfoHTMLRequest request) {
            return _Storage.QueryWagonTechInfoHTML(request.wagonNumbers);
        }


        public AddEDataToPiPackageResponse Handle(AddEDataToPiPackageRequest request) {
            // Storage returns the updated package. The EData in the response is the request's own
            // object, not a value returned by storage.
            var newPiPackage = _Storage.AddEDataToPiPackage(request.EData, request.PiPackageId);
            return new AddEDataToPiPackageResponse() { EData = request.EData, PiPackage = newPiPackage };
        }

        /// <summary>
        /// EDataInfo is both the request and the response type here, and the object is passed to
        /// SendEData unchanged.
        /// </summary>
        public EDataInfo Handle(EDataInfo request) {
            return _Storage.SendEData(request);
        }

        public EDataInfo Handle(UpdateEDataRequest request) {
            return _Storage.UpdateEData(request.EData);
        }

        /// <summary>
        /// EData, PI package, FDU-92, GU-46 and GU-45 lists are keyed by UInt64 revisions, while
        /// the modification lists below use int.
        /// </summary>
        public IEnumerable<KeyValuePair<UInt64, string>> Handle(EDataListRequest request) {
            return _Storage.GetEDataList(request.Revision);
        }

        public IEnumerable<KeyValuePair<UInt64, string>> Handle(PiPackageListRequest request) {
            return _Storage.GetPiPackageList(request.Revision);
        }

        public byte[] Handle(GetDocumentDataRequest request) {
            // Document data is fetched by id and EPD version.
            return _Storage.GetDocumentData(request.Id, request.EpdVersion);
        }

        public byte[] Handle(DocumentPrintableFormRequest request) {
            return _Storage.QueryDocumentPrintableForm(request.Id);
        }

        public byte[] Handle(DocumentArchiveRequest request) {
            return _Storage.QueryDocumentArchive(request.Id);
        }

        public byte[] Handle(Fdu92PrintableFormRequest request) {
            return _Storage.QueryFdu92PrintableForm(request.Id);
        }
        public byte[] Handle(Gu46PrintableFormRequest request) {
            return _Storage.QueryGu46PrintableForm(request.Id);
        }
        public byte[] Handle(Gu45PrintableFormRequest request) {
            return _Storage.QueryGu45PrintableForm(request.Id);
        }

        /// <summary>
        /// A boxed Int32 item is read as a revision number. It gives the same list as a
        /// DocumentListRequest with a null filter.
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> Handle(Int32 revision) {
            return _Storage.GetModificationList(revision, null);
        }

        public IEnumerable<KeyValuePair<int, string>> Handle(DocumentListRequest request) {
            return _Storage.GetModificationList(request.Revision, request.Filter);
        }


        public IEnumerable<DocumentChanged> Handle(DocumentChangesRequest request) {
            return _Storage.GetDocChanges(request.Revision, request.Filter);
        }

        /// <summary>
        /// This is the only handler that goes to Crypto rather than storage. It passes the raw
        /// request bytes and returns raw bytes.
        /// </summary>
        public byte[] Handle(CARequest request) {
            return _crypto.HandleCARequest(request.Bytes);
        }

        public bool Handle(ReclaimDocumentRequest request) {
            // The storage call returns no value. True is returned only when it finishes without
            // throwing, so failures reach the caller as exceptions through Dispatch.
            _Storage.ReclaimDocument(request.DocId);
            return true;
        }

        public bool Handle(DeleteDocumentRequest request) {
            _Storage.DeleteDocument(request.DocId);
            return true;
        }

        /// <summary>
        /// A GU-27 is a consignment record of the hub, so it is reclaimed as a document is.
        /// </summary>
        public bool Handle(ReclaimGu27Request request) {
            _Storage.ReclaimDocument(request.Gu27Id);
            return true;
        }

        /// <summary>
        /// A GU-27 id goes to DeleteDocument, as reclaiming does above.
        /// </summary>
        public bool Handle(DeleteGu27Request request) {
            _Storage.DeleteDocument(request.Gu27Id);
            return true;
        }

        /// <summary>
        /// The GU-27 printable form is served by the document printable-form query, using the
        /// request's Id.
        /// </summary>
        public byte[] Handle(Gu27PrintableFormRequest request) {
            return _Storage.QueryDocumentPrintableForm(request.Id);
        }

        public AttachmentInfo Handle(AttachmentInfo request) {
            return _Storage.SendAttachment(request);
        }

        public AttachmentInfo Handle(AttachmentRequest request) {
            return _Storage.QueryAttachment(request.Id);
        }

        public AttachmentInfo Handle(AttachmentWithUserDataRequest request) {
            return _Storage.QueryAttachmentWithUserData(request.Id);
        }

        /// <summary>
        /// As with document deletion, the result is true unless storage throws.
        /// </summary>
        public bool Handle(DeleteAttachmentRequest request) {
            _Storage.DeleteAttachment(request.Id);
            return true;
        }

        /// <summary>
        /// None of the request's fields are read. The request type only selects this overload.
        /// </summary>
        public List<QueryETechPdSaldoResponse> Handle(QueryETechPdSaldoRequest request) {
            return _Storage.QueryETechPdSaldo();
        }

        public QueryFdu92Response Handle(QueryFdu92Request request) {
            return _Storage.QueryFdu92(request.Id);
        }

        /// <summary>
        /// FDU-92 and GU-46 number lookups take the registration ESR and number. GU-45 also takes
        /// the registration date.
        /// </summary>
        public QueryFdu92Response Handle(QueryFdu92Request_ByNumber request) {
            return _Storage.QueryFdu92_ByNumber(request.registration_esr, request.registration_num);
        }

        public IEnumerable<KeyValuePair<UInt64, string>> Handle(Fdu92ListRequest request) {
            return _Storage.GetFdu92List(request.Revision);
        }

        public QueryGu46Response Handle(QueryGu46Request request) {
            return _Storage.QueryGu46(request.Id);
        }

        public IEnumerable<KeyValuePair<UInt64, string>> Handle(Gu46ListRequest request) {
            return _Storage.GetGu46List(request.Revision);
        }

        public QueryGu46Response Handle(QueryGu46Request_ByNumber request) {
            return _Storage.QueryGu46_ByNumber(request.registration_esr, request.registration_num);
        }

        public QueryGu45Response Handle(QueryGu45Request_ByNumber request) {
            return _Storage.QueryGu45_ByNumber(request.registration_esr, request.registration_num, request.registration_date);
        }

        public QueryGu45Response Handle(QueryGu45Request request) {
            return _Storage.QueryGu45(request.Id);
        }

        public IEnumerable<KeyValuePair<UInt64, string>> Handle(Gu45ListRequest request) {
            return _Storage.GetGu45List(request.Revision);
        }

        public byte[] Handle(OrderMPRequest request) {
            // The call without credentials is used when either login or password is null or empty.
            // For example, login "x" with password "" takes the first branch, so credentials are
            // passed only when both are non-empty.
            if (String.IsNullOrEmpty(request.login) || String.IsNullOrEmpty(request.password))
                return _Storage.MonthPlanForMonth(request.month);
            else
                return _Storage.MonthPlanForMonth(request.month,request.login,request.password);
        }

        /// <summary>
        /// As with the saldo query, the request carries no data that is used here.
        /// </summary>
        public List<string> Handle(MPMonthRequest request) {
            return _Storage.GetMPMonths();
        }


        public object Dispatch(object item) {
            try {
                // A null item fails here with NullReferenceException. That exception is not caught
                // below.
                var type = item.GetType();
                // The lookup is by name and parameter type over the public methods of this class.
                // The overloads declared after Dispatch are therefore found like all the others.
                var method = typeof(RequestDispatcher).GetMethod("Handle", new Type[] { type });
                // If no overload accepts the type, the InvalidOperationException names both the
                // type and the item's ToString value.
                if (method != null)
                    return method.Invoke(this, new object[] { item });
                else
                    throw new InvalidOperationException(String.Format("Request is not recognized: Type='{0}' Value='{1}'", item.GetType(), item));
            }
            catch (System.Reflection.TargetInvocationException e) {
                // Rethrowing the inner exception lets callers handle the handler's real error. Its
                // stack trace then starts at this rethrow rather than inside the handler.
                if (e.InnerException != null)
                    throw e.InnerException;
                // A TargetInvocationException with no inner exception is passed on unchanged.
                throw;
            }
        }

        public QueryChangesInformServicesUZResponse Handle(QueryChangesInformServicesUZRequest request) {
            // The UZ inform-service changes are fetched from the given minimum revision onward.
            return _Storage.GetChangesInformServicesUZ(request.MinRevision);
        }

        public QueryDocInformServicesResponse Handle(QueryDocInformServicesRequest request) {
            return _Storage.GetInfoDocumentInformServicesUZ(request.Id);
        }
    }

}
