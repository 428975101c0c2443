/*
 * Wraps a native connection handle from gohub_connect and exposes the native calls as methods and
 * properties, passing that handle as the first argument of every later call. Failures surface in
 * three ways: calls returning bool throw GohubError on false; most query methods that return a
 * handle call GohubError.CheckLastError on a zero handle and then return null; and the filter
 * getters call CheckLastError after every read. Returned handles are wrapped in per-kind objects
 * such as GohubDocument, GohubEData and GohubFdu92. Send and sign methods pass those objects' raw
 * handles (InpPtr or Impl) back to the native side. The private-key methods close the current key
 * before opening another, and Dispose releases the connection once.
 */
using System;
using LordaLia.Gohub.Client;

namespace LordaLia.gohubtest
{
    internal class GohubConnection : IDisposable
    {
        /// <summary>
        /// Native connection handle. It is nonzero from construction until Dispose resets it to
        /// IntPtr.Zero, and every member passes it unchanged to GohubClient.
        /// </summary>
        private IntPtr m;

        public GohubConnection(string host, int port)
        {
            // gohub_connect signals failure by returning a zero handle, so a constructed
            // GohubConnection always starts with a nonzero handle.
            m = GohubClient.gohub_connect(host, port);
            if (m == IntPtr.Zero)
            {
                throw new GohubError();
            }
        }

        public string KeyOwnerName
        {
            get
            {
                // Unlike the filter getters, a null or empty owner name is itself taken as failure
                // and throws GohubError, without consulting CheckLastError.
                string kon = GohubClient.gohub_private_key_owner_name(m);
                if (string.IsNullOrEmpty(kon))
                {
                    throw new GohubError();
                }
                return kon;
            }
        }

        public string KeyOwnerInfo
        {
            get
            {
                // Same rule as KeyOwnerName: a null or empty result throws GohubError.
                string koi = GohubClient.gohub_private_key_owner_info(m);
                if (string.IsNullOrEmpty(koi))
                {
                    throw new GohubError();
                }
                return koi;
            }
        }

        /// <summary>
        /// The filter values live on the native connection, and this object keeps no copy. Each
        /// getter returns the native value and then calls GohubError.CheckLastError. Each setter
        /// throws GohubError when the native setter returns false.
        /// </summary>
        public GohubDocumentStatus FilterByStatus
        {
            get
            {
                GohubDocumentStatus result = GohubClient.gohub_get_filter_by_document_status(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_document_status(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        /// <summary>
        /// Same get and set pattern as FilterByStatus, but with a string value passed through
        /// unchanged; the other FilterBy properties below follow it as well.
        /// </summary>
        public string FilterByDocument
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_document_number(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_document_number(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByWagon
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_wagon_number(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_wagon_number(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByDepartureClient
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_departure_client(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_departure_client(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByDeparturePayer
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_departure_payer(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_departure_payer(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByDepartureStation
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_departure_station(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_departure_station(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByArrivalClient
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_arrival_client(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_arrival_client(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByArrivalPayer
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_arrival_payer(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_arrival_payer(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        public string FilterByArrivalStation
        {
            get
            {
                string result = GohubClient.gohub_get_filter_by_arrival_station(m);
                GohubError.CheckLastError();
                return result;
            }

            set
            {
                bool ok = GohubClient.gohub_set_filter_by_arrival_station(m, value);
                if (!ok)
                {
                    throw new GohubError();
                }
            }
        }

        /// <summary>
        /// Clears every filter in one native call rather than assigning each FilterBy property. A
        /// false result throws GohubError.
        /// </summary>
        public void ClearFilters()
        {
            bool result = GohubClient.gohub_clear_all_filters(m);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// The native call is given the output path directly and nothing comes back to the caller,
        /// so the only signal is a GohubError thrown when the call returns false.
        /// </summary>
        public void GetPrintableForm(string docId, string path)
        {
            bool result = GohubClient.gohub_query_and_save_document_printable_form(m, docId, path);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void GetDocumentArchive(string docId, string path)
        {
            bool result = GohubClient.gohub_query_and_save_document_archive(m, docId, path);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Same pattern as GetPrintableForm, calling the Fdu92 native variant; the Gu46 and Gu45
        /// methods below differ only in which native function they call.
        /// </summary>
        public void GetFdu92PrintableForm(string docId, string path)
        {
            bool result = GohubClient.gohub_query_and_save_fdu92_printable_form(m, docId, path);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void GetGu46PrintableForm(string docId, string path)
        {
            bool result = GohubClient.gohub_query_and_save_gu46_printable_form(m, docId, path);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void GetGu45PrintableForm(string docId, string path)
        {
            bool result = GohubClient.gohub_query_and_save_gu45_printable_form(m, docId, path);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// No result is checked here, unlike the OpenKey methods, so this method itself never
        /// throws GohubError.
        /// </summary>
        public void CloseKey()
        {
            GohubClient.gohub_close_private_key(m);
        }

        /// <summary>
        /// The handle is copied to a local and the field is zeroed before disconnecting. A second
        /// call, or a call made after gohub_disconnect has failed, therefore finds IntPtr.Zero and
        /// does nothing. Any exception from gohub_disconnect is swallowed.
        /// </summary>
        public void Dispose()
        {
            if (m != IntPtr.Zero)
            {
                var mm = m;
                m = IntPtr.Zero;
                try
                {
                    GohubClient.gohub_disconnect(mm);
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the native string with no error check, so a null or empty result reaches the
        /// caller unchanged.
        /// </summary>
        public string GetKeysList()
        {
            return GohubClient.gohub_keys_list(m);
        }

        /// <summary>
        /// Closes the current key first and ignores that result, then opens a new key. The native
        /// call takes password, MediaIndex, DeviceIndex in that order, which differs from this
        /// method's parameter order.
        /// </summary>
        public void OpenKeyByIndex(int DeviceIndex, int MediaIndex, string password)
        {
            GohubClient.gohub_close_private_key(m);
            bool result = GohubClient.gohub_open_private_key_by_index(m, password, MediaIndex, DeviceIndex);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Same close-then-open sequence as OpenKeyByIndex, with only a password and no device or
        /// media selection.
        /// </summary>
        public void OpenKey(string password)
        {
            GohubClient.gohub_close_private_key(m);
            bool result = GohubClient.gohub_open_private_key(m, password);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Same close-then-open sequence; password and path go to the native call in that order.
        /// </summary>
        public void OpenKeyByPath(string password, string path)
        {
            GohubClient.gohub_close_private_key(m);
            bool result = GohubClient.gohub_open_private_key_from_path(m, password, path);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Also closes the current private key before the native call. Any key opened earlier is
        /// therefore closed when this returns, whether or not the deletion succeeds.
        /// </summary>
        public void DeleteOldCertsCskUz(string password)
        {
            GohubClient.gohub_close_private_key(m);
            bool result = GohubClient.gohub_delete_old_certs_csk_uz(m, password);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// A zero handle is not treated as an error by itself: GohubError.CheckLastError is called,
        /// and if it returns normally the caller gets null. The wrapper is only built from a
        /// nonzero handle.
        /// </summary>
        public GohubDocument QueryDocument(string id)
        {
            var ptr = GohubClient.gohub_query_document(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubDocument(ptr);
        }

        /// <summary>
        /// Same zero-handle rule as QueryDocument; start_esr and end_esr are passed through
        /// unchanged.
        /// </summary>
        public GohubDispatchInfo QueryDispatchInfo(string start_esr, string end_esr)
        {
            IntPtr res = GohubClient.gohub_query_dispatch_info(m, start_esr, end_esr);
            if (res == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubDispatchInfo(res);
        }

        /// <summary>
        /// Same zero-handle rule; work_kind precedes the two esr arguments in the native call.
        /// </summary>
        public GohubPSTDInfo QueryPSTDInfo(string work_kind, string start_esr, string end_esr)
        {
            IntPtr res = GohubClient.gohub_query_pstd_info(m, work_kind, start_esr, end_esr);
            if (res == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubPSTDInfo(res);
        }

        /// <summary>
        /// revision is an int here and for the Fdu92, Gu46, Gu45 and Gu27 variants. The EData,
        /// PiPackage and InformServicesDocument variants take a ulong.
        /// </summary>
        public GohubDocument QueryNextDocument(int revision)
        {
            var ptr = GohubClient.gohub_query_next_document(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubDocument(ptr);
        }

        /// <summary>
        /// Identical to QueryNextDocument except that it calls gohub_query_next_document2.
        /// </summary>
        public GohubDocument QueryNextDocument2(int revision)
        {
            var ptr = GohubClient.gohub_query_next_document2(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubDocument(ptr);
        }

        /// <summary>
        /// Passes the document's own native handle via InpPtr. A null document fails with
        /// NullReferenceException before any native call, and a false result throws GohubError.
        /// </summary>
        public void SendDocument(GohubDocument document)
        {
            bool result = GohubClient.gohub_send_document(m, document.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// docId is passed together with the document handle; a false result throws GohubError.
        /// </summary>
        public void SendReceivedDocument(GohubDocument document, string docId)
        {
            bool result = GohubClient.gohub_send_received_document(m, document.InpPtr, docId);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Only signs; sending is the separate SendDocument call, and each call reports failure on
        /// its own.
        /// </summary>
        public void SignDocument(GohubDocument document)
        {
            bool result = GohubClient.gohub_sign_document(m, document.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void ReclaimDocument(string id)
        {
            bool result = GohubClient.gohub_reclaim_document(m, id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void DeleteDocument(string id)
        {
            bool result = GohubClient.gohub_delete_document(m, id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Attachments and EData expose their native handle as Impl rather than InpPtr.
        /// </summary>
        public void SendAttachment(GohubAttachment attachment)
        {
            bool result = GohubClient.gohub_send_attachment(m, attachment.Impl);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void DeleteAttachment(string id)
        {
            bool result = GohubClient.gohub_delete_attachment(m, id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Unlike most query methods here, a zero handle throws GohubError instead of returning
        /// null, so a null result never means not found.
        /// </summary>
        public GohubAttachment QueryAttachment(string id)
        {
            var ptr = GohubClient.gohub_query_attachment(m, id);
            if (ptr == IntPtr.Zero)
            {
                throw new GohubError();
            }
            return new GohubAttachment(ptr);
        }

        /// <summary>
        /// Same throw-on-zero rule as QueryAttachment.
        /// </summary>
        public GohubAttachment QueryAttachmentWithUserData(string id)
        {
            var ptr = GohubClient.gohub_query_attachment_with_user_data(m, id);
            if (ptr == IntPtr.Zero)
            {
                throw new GohubError();
            }
            return new GohubAttachment(ptr);
        }

        public void SendEData(GohubEData eData)
        {
            bool result = GohubClient.gohub_send_edata(m, eData.Impl);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Differs from SendEData only in the native function called; both throw GohubError on
        /// false.
        /// </summary>
        public void UpdateEData(GohubEData eData)
        {
            bool result = GohubClient.gohub_update_edata(m, eData.Impl);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Same zero-handle rule as QueryDocument, with the CheckLastError call and the return
        /// written on one line.
        /// </summary>
        public GohubEData QueryEData(string id)
        {
            var ptr = GohubClient.gohub_query_edata(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError(); return null;
            }
            return new GohubEData(ptr);
        }

        /// <summary>
        /// The local named id holds the returned native handle, not an identifier.
        /// </summary>
        public GohubEData QueryEDataForAttachment(string attachmentId)
        {
            IntPtr id = GohubClient.gohub_query_edata_for_attachment(m, attachmentId);
            if (id == IntPtr.Zero)
            {
                GohubError.CheckLastError(); return null;
            }
            return new GohubEData(id);
        }

        /// <summary>
        /// revision is a ulong here, unlike the document and form variants.
        /// </summary>
        public GohubEData QueryNextEData(ulong revision)
        {
            IntPtr id = GohubClient.gohub_query_next_edata(m, revision);
            if (id == IntPtr.Zero)
            {
                GohubError.CheckLastError(); return null;
            }
            return new GohubEData(id);
        }

        public GohubPiPackage QueryPiPackage(string id)
        {
            var ptr = GohubClient.gohub_query_pi_package(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubPiPackage(ptr);
        }

        public GohubPiPackage QueryNextPiPackage(ulong revision)
        {
            var ptr = GohubClient.gohub_query_next_pi_package(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubPiPackage(ptr);
        }

        /// <summary>
        /// The eData handle and the package id go in, and a new GohubPiPackage wraps the handle
        /// that comes back. A zero handle throws rather than returning null.
        /// </summary>
        public GohubPiPackage AddEDataToPiPackage(GohubEData eData, string piPackageId)
        {
            var ptr = GohubClient.gohub_add_edata_to_pi_package(m, eData.Impl, piPackageId);
            if (ptr == IntPtr.Zero)
            {
                throw new GohubError();
            }
            return new GohubPiPackage(ptr);
        }

        /// <summary>
        /// Looks up by id. The _ByNumber variant below looks up by registration_esr and
        /// registration_num instead.
        /// </summary>
        public GohubFdu92 QueryFdu92(string id)
        {
            var ptr = GohubClient.gohub_query_fdu92(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubFdu92(ptr);
        }

        public GohubFdu92 QueryFdu92_ByNumber(string registration_esr, string registration_num)
        {
            var ptr = GohubClient.gohub_query_fdu92_by_number(m, registration_esr, registration_num);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubFdu92(ptr);
        }

        public GohubFdu92 QueryNextFdu92(int revision)
        {
            var ptr = GohubClient.gohub_query_next_fdu92(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubFdu92(ptr);
        }

        /// <summary>
        /// Signs through the object's InpPtr; sending is the separate SendFdu92 call.
        /// </summary>
        public void SignFdu92(GohubFdu92 fdu92)
        {
            bool result = GohubClient.gohub_sign_fdu92(m, fdu92.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void SendFdu92(GohubFdu92 fdu92)
        {
            bool result = GohubClient.gohub_send_fdu92(m, fdu92.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Takes only an id string, not the wrapper object, so no InpPtr is needed.
        /// </summary>
        public void RejectFdu92(string id)
        {
            bool result = GohubClient.gohub_reject_fdu92(m, id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public GohubGu46 QueryGu46(string id)
        {
            var ptr = GohubClient.gohub_query_gu46(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu46(ptr);
        }

        public GohubGu46 QueryGu46_ByNumber(string registration_esr, string registration_num)
        {
            var ptr = GohubClient.gohub_query_gu46_by_number(m, registration_esr, registration_num);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu46(ptr);
        }

        public GohubGu46 QueryNextGu46(int revision)
        {
            var ptr = GohubClient.gohub_query_next_gu46(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu46(ptr);
        }

        public void SignGu46(GohubGu46 gu46)
        {
            bool result = GohubClient.gohub_sign_gu46(m, gu46.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void SendGu46(GohubGu46 gu46)
        {
            bool result = GohubClient.gohub_send_gu46(m, gu46.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void RejectGu46(string id)
        {
            bool result = GohubClient.gohub_reject_gu46(m, id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public GohubGu45 QueryGu45(string id)
        {
            var ptr = GohubClient.gohub_query_gu45(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu45(ptr);
        }

        /// <summary>
        /// Unlike the Fdu92 and Gu46 lookups, this variant also needs registration_date.
        /// </summary>
        public GohubGu45 QueryGu45_ByNumber(string registration_esr, string registration_num, string registration_date)
        {
            var ptr = GohubClient.gohub_query_gu45_by_number(m, registration_esr, registration_num, registration_date);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError(); return null;
            }
            return new GohubGu45(ptr);
        }

        public GohubGu45 QueryNextGu45(int revision)
        {
            var ptr = GohubClient.gohub_query_next_gu45(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu45(ptr);
        }

        public GohubGu27 QueryGu27(string id)
        {
            var ptr = GohubClient.gohub_query_gu27(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu27(ptr);
        }

        public GohubGu27 QueryNextGu27(int revision)
        {
            var ptr = GohubClient.gohub_query_next_gu27(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }
            return new GohubGu27(ptr);
        }

        /// <summary>
        /// Only the id is passed; a false result throws GohubError.
        /// </summary>
        public void DeleteGu27(string id)
        {
            bool result = GohubClient.gohub_delete_gu27(m, id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Uses the same native call as GetPrintableForm, with gu27Id passed as the document id.
        /// </summary>
        public void GetGu27PrintableForm(string gu27Id, string path)
        {
            var ok = GohubClient.gohub_query_and_save_document_printable_form(m, gu27Id, path);
            if (!ok)
            {
                throw new GohubError();
            }
        }

        public void SendGu27(GohubGu27 gu27)
        {
            bool result = GohubClient.gohub_send_gu27(m, gu27.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Same shape as SendReceivedDocument: the object's handle plus a separate id string.
        /// </summary>
        public void SendReceivedGu27(GohubGu27 gu27, string gu27Id)
        {
            bool result = GohubClient.gohub_send_received_gu27(m, gu27.InpPtr, gu27Id);
            if (!result)
            {
                throw new GohubError();
            }
        }

        public void SignGu27(GohubGu27 gu27)
        {
            bool result = GohubClient.gohub_sign_gu27(m, gu27.InpPtr);
            if (!result)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// Reads like the filter getters: it returns the native string after calling
        /// GohubError.CheckLastError. codePage is passed through untouched.
        /// </summary>
        public string GetMPMonths(int codePage)
        {
            var res = GohubClient.get_mp_months(m, codePage);
            GohubError.CheckLastError();
            return res;
        }

        public void QueryAndSaveOrdersForMonth(string month, string path)
        {
            var ok = GohubClient.gohub_query_and_save_orders_for_month(m, month, path);
            if (!ok)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// login and password go to the native call together with month and path; a false result
        /// throws GohubError.
        /// </summary>
        public void QueryAndSaveOrdersForMonthWithRelogin(string month, string login, string password, string path)
        {
            var ok = GohubClient.gohub_query_and_save_orders_for_month_with_relogin(m, month, login, password, path);
            if (!ok)
            {
                throw new GohubError();
            }
        }

        /// <summary>
        /// The id here is a ulong, unlike the string ids of the other query methods.
        /// </summary>
        public GohubInformServicesDoc QueryInformServicesDocument(ulong id)
        {
            var ptr = GohubClient.gohub_query_inform_services_document(m, id);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }

            return new GohubInformServicesDoc(ptr);
        }

        public GohubInformServicesDoc QueryNextInformServicesDocument(ulong revision)
        {
            var ptr = GohubClient.gohub_query_next_inform_services_document(m, revision);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }

            return new GohubInformServicesDoc(ptr);
        }

        /// <summary>
        /// Takes no argument besides the connection handle; a zero result follows the
        /// CheckLastError-then-null rule.
        /// </summary>
        public GohubETechPdSaldo QueryETechPdSaldo()
        {
            var ptr = GohubClient.gohub_query_eTechPdSaldo(m);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }

            return new GohubETechPdSaldo(ptr);
        }

        public GohubWagonTechInfo QueryWagonTechInfo(string wagonNumber)
        {
            var ptr = GohubClient.gohub_query_wagon_tech_info(m, wagonNumber);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }

            return new GohubWagonTechInfo(ptr);
        }

        /// <summary>
        /// The three strings are passed through unchanged. The wrapper's constructor rejects a zero
        /// pointer, so the check before it is needed.
        /// </summary>
        public GohubEOrderLoadNumber QueryEOrderLoadNumber(string departureId, string arrivedId, string planLoadDate)
        {
            var ptr = GohubClient.gohub_query_eOrderLoadNumber(m, departureId, arrivedId, planLoadDate);
            if (ptr == IntPtr.Zero)
            {
                GohubError.CheckLastError();
                return null;
            }

            return new GohubEOrderLoadNumber(ptr);
        }
    }
}
