/*
 * Wraps a Core.Connection in a public API. Each method forwards to the private connection field
 * and rethrows any ClientException as a GohubException, wrapping core result objects in their
 * Gohub types. A connection is built from a host and port, optionally with certificate bytes and a
 * password, and its document filter is wrapped once at construction. The private key methods clear
 * a cached signer wrapper before changing key state, so the SignerInfo property rebuilds it on its
 * next read. Revision-based list queries return lazy iterators that call the core only when
 * enumerated, while the other queries build their results at once.
 */
using System;
using System.Collections.Generic;


using LordaLia.Gohub.Client.Core;
namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Creates and owns its core connection, so callers must dispose it. Members must not be used
    /// after Dispose, because they dereference the field that Dispose sets to null.
    /// </summary>
    public class GohubConnection : IDisposable
    {
        /// <summary>
        /// Opens the core connection for the host and port, then wraps its document filter. If the
        /// core constructor throws ClientException, the filter is never built and the caller gets a
        /// GohubException around it. Other exception types pass through unchanged.
        /// </summary>
        public GohubConnection(string host, int port)
        {
            try
            {
                m = new Connection(host, port);
                _DocumentFilter = new GohubDocumentFilter(m.DocumentFilter);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Same steps as the host-and-port constructor, but the certificate bytes and password also
        /// go to the core connection. Only ClientException is translated here.
        /// </summary>
        public GohubConnection(string host, int port, byte[] uzCert, string uzPswd)
        {
            try
            {
                m = new Connection(host, port, uzCert, uzPswd);
                _DocumentFilter = new GohubDocumentFilter(m.DocumentFilter);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Returns the wrapper made in the constructor, so every read gives the same instance over
        /// the core filter.
        /// </summary>
        public GohubDocumentFilter DocumentFilter
        {
            get { return _DocumentFilter; }
        }

        /// <summary>
        /// Always closes whatever key the core has open before the core opens a key with only the
        /// password.
        /// </summary>
        public void OpenPrivateKey(string password)
        {
            try
            {
                // The cache is dropped first, so even if closing or opening then fails, SignerInfo
                // will not return a wrapper built for the previous key.
                _signerInfo = null;
                m.ClosePrivateKey();
                m.OpenPrivateKey(password);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Opens a key from a token. The indexes select a key type and a device, and appear to
        /// correspond to positions in the list returned by GetKeysList. This overload clears the
        /// cached signer but does not close a previously open key first.
        /// </summary>
        public void OpenPrivateKey(string password,
                                   int key_type_index,
                                   int key_device_index)
        {
            try
            {
                _signerInfo = null;
                // Even if the core call fails, the cached signer has already been cleared, so the
                // next SignerInfo read consults the core again.
                m.OpenPrivateKeyToken(password, key_type_index, key_device_index);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Builds a fresh list on every read, wrapping each core media entry in the core's order.
        /// This getter has no try/catch, so a ClientException from the core reaches the caller
        /// unwrapped.
        /// </summary>
        public List<CryptoMedia> GetKeysList
        {
            get
            {
                List<CryptoMedias> medias = m.GetKeysList();
                List<CryptoMedia> media = new List<CryptoMedia>();

                foreach (CryptoMedias cm in medias)
                {
                    media.Add(new CryptoMedia(cm));
                }

                return media;
            }
        }

        /// <summary>
        /// Opens a key stored in the named file. It first clears the cache and closes any open key,
        /// just as the password-only overload does.
        /// </summary>
        public void OpenPrivateKey(string password, string keyFileName)
        {
            try
            {
                _signerInfo = null;
                m.ClosePrivateKey();
                m.OpenPrivateKey(password, keyFileName);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Same sequence as the file overload, but the key comes from bytes already in memory.
        /// </summary>
        public void OpenPrivateKey(string password, byte[] keyBinary)
        {
            try
            {
                _signerInfo = null;
                m.ClosePrivateKey();
                m.OpenPrivateKey(password, keyBinary);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Clears the cached signer and closes the open key before the core deletes old
        /// certificates. A key must be opened again afterwards if one is needed.
        /// </summary>
        public void DeleteOldCertsCskUz(string password)
        {
            try
            {
                _signerInfo = null;
                m.ClosePrivateKey();
                m.DeleteOldCertsCskUz(password);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Clears the cache before closing, matching the open methods, so SignerInfo is rebuilt
        /// from the core after the next open.
        /// </summary>
        public void ClosePrivateKey()
        {
            try
            {
                _signerInfo = null;
                m.ClosePrivateKey();
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Returns a cached wrapper, rebuilding it only when the nullness of the core signer
        /// differs from the nullness of the cache.
        /// </summary>
        public GohubSigner SignerInfo
        {
            get
            {
                try
                {
                    SignerInfo signer_info = m.SignerInfo;
                    // Example: right after an OpenPrivateKey call the cache is null. If the core
                    // now reports a signer, non-null != null holds and a new wrapper is cached.
                    // Later reads, with both non-null, reuse that wrapper. A switch from one
                    // non-null core signer to another is not detected here, which is why every key
                    // method nulls the cache first.
                    if ((signer_info == null) != (_signerInfo == null))
                    {
                        _signerInfo = new GohubSigner(signer_info);
                    }

                    return _signerInfo;
                }
                catch (ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>
        /// Asks the core for dispatch records between the departure and arrival ESR values. Each
        /// response is copied field by field into a new DispatchInfo, keeping the core's order; an
        /// empty core list gives an empty result.
        /// </summary>
        public List<DispatchInfo> QueryDispatchInfo(string departure_esr, string arrival_esr)
        {
            try
            {
                List<Protocol.QueryDispatchInfoResponse> list = m.QueryDispatchInfoList(departure_esr, arrival_esr);
                List<DispatchInfo> cores = new List<DispatchInfo>();
                foreach (Protocol.QueryDispatchInfoResponse response in list)
                {
                    cores.Add(
                        new DispatchInfo()
                        { 
                            Date = response.Date,
                            Number = response.Number,
                            Description = response.Description,
                            WagOwner = response.WagOwner,
                            Type = response.Type,
                            IsEmpty = response.IsEmpty,
                        });
                }

                return cores;

            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }

        }

        /// <summary>
        /// Passes the work kind code and both ESR values through unchanged. It then copies the four
        /// date and number fields of each core response into a PSDTInfo, in core order.
        /// </summary>
        public List<PSDTInfo> QueryPSTDInfo(string WorkKindInfoCode, string Departure_esr, string Arrival_esr)
        {             try
            {
                List<Protocol.QueryPSTDInfoResponse> list = m.QueryPSTDList(WorkKindInfoCode,Departure_esr,Arrival_esr);
                List<PSDTInfo> cores = new List<PSDTInfo>();
                foreach (Protocol.QueryPSTDInfoResponse response in list)
                {
                    cores.Add(
                        new PSDTInfo()
                        { 
                            ArrivalDate = response.ArrivalDate,
                            DepartureDate = response.DepartureDate,
                            Number = response.Number,
                            ReqDate = response.ReqDate
                            
                        });
                }

                return cores;

            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }

        }


        /// <summary>
        /// Fetches one document by id and wraps it. False goes as the second core argument, the
        /// same value the revision queries pass for their validate parameter.
        /// </summary>
        public GohubDocument QueryDocument(string documentId)
        {
            try
            {
                Core.Document doc = m.QueryDocument(documentId, false);
                return new GohubDocument(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
        public GohubGu27 QueryGu27(string documentId)
        {
            try
            {
                Core.Gu27 doc = m.QueryGu27(documentId, false);
                return new GohubGu27(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// The private iterator body runs only when the caller enumerates, so this try/catch covers
        /// creating the iterator alone. A ClientException raised during enumeration reaches the
        /// caller unwrapped. Enumeration must also happen before Dispose nulls the core connection,
        /// since the iterator reads the field only then.
        /// </summary>
        public IEnumerable<GohubDocument> QueryDocuments(int lastRevision)
        {
            try
            {
                return _QueryDocuments(lastRevision, false);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Same lazy pattern as QueryDocuments, but draws on the core's QueryDocumentsWithTreatment
        /// list.
        /// </summary>
        public IEnumerable<GohubDocument> QueryDocuments2(int lastRevision)
        {
            try
            {
                return _QueryDocumentsWithTreatment(lastRevision, false);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Lazy like QueryDocuments, yielding Gu27 wrappers. The revision here is an int, while the
        /// Fdu92, Gu46, Gu45, EData, package and inform-services queries take UInt64.
        /// </summary>
        public IEnumerable<GohubGu27> QueryGu27s(int lastRevision)
        {
            try
            {
                return _QueryGu27s(lastRevision, false);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Lets the core fetch the archive for the id and write it to the given path; nothing comes
        /// back to the caller.
        /// </summary>
        public void QueryAndSaveDocumentArchive(string id, string path)
        {
            try
            {
                m.QueryAndSaveDocumentArchive(id, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Returns the printable form bytes exactly as the core returned them.
        /// </summary>
        public byte[] QueryDocumentPrintableForm(string id)
        {
            try
            {
                return m.QueryDocumentPrintableForm(id);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Hands id and path to the matching core call, which both queries the form and writes the
        /// file. The Gu27, Fdu92, Gu46 and Gu45 variants below follow the same pattern.
        /// </summary>
        public void QueryAndSaveDocumentPrintableForm(string id,
                                                      string path)
        {
            try
            {
                m.QueryAndSaveDocumentPrintableForm(id, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
        public void QueryAndSaveGu27PrintableForm(string id,
                                                      string path)
        {
            try
            {
                m.QueryAndSaveGu27PrintableForm(id, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void QueryAndSaveFdu92PrintableForm(string id,
                                                      string path)
        {
            try
            {
                m.QueryAndSaveFdu92PrintableForm(id, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void QueryAndSaveGu46PrintableForm(string id,
                                                      string path)
        {
            try
            {
                m.QueryAndSaveGu46PrintableForm(id, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void QueryAndSaveGu45PrintableForm(string id,
                                                      string path)
        {
            try
            {
                m.QueryAndSaveGu45PrintableForm(id, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }



        /// <summary>
        /// Byte-returning counterpart of QueryAndSaveGu45PrintableForm; the caller decides where
        /// the bytes go.
        /// </summary>
        public byte[] QueryGu45PrintableForm(string id)
        {
            try
            {
                byte[] form = m.QueryGu45PrintableForm(id);
                return form;
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Passes the wrapper's Core object to the core connection for sending.
        /// </summary>
        public void SendAttachment(GohubAttachment attachment)
        {
            try
            {
                m.SendAttachment(attachment.Core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Each call builds a new wrapper around the core attachment, so two queries for one id
        /// yield two separate wrapper objects.
        /// </summary>
        public GohubAttachment QueryAttachment(string id)
        {
            try
            {
                Attachment core = m.QueryAttachment(id);
                return new GohubAttachment(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Variant of QueryAttachment that calls the core's user-data query; the result is wrapped
        /// the same way.
        /// </summary>
        public GohubAttachment QueryAttachmentWithUserData(string id)
        {
            try
            {
                Attachment core = m.QueryAttachmentWithUserData(id);
                return new GohubAttachment(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Forwards the id to the core delete call; any ClientException is translated.
        /// </summary>
        public void DeleteAttachment(string id)
        {
            try
            {
                m.DeleteAttachment(id);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }


        /// <summary>
        /// Sends the EData's core object; no wrapper is created or returned.
        /// </summary>
        public void SendEData(GohubEData eData)
        {
            try
            {
                m.SendEData(eData.Core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public GohubEData QueryEData(string id)
        {
            try
            {
                EData core = m.QueryEData(id);
                return new GohubEData(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Looks up the EData linked to an attachment id, rather than an EData by its own id.
        /// </summary>
        public GohubEData QueryEDataForAttachment(string attachmentId)
        {
            try
            {
                EData core = m.QueryEDataForAttachment(attachmentId);
                return new GohubEData(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Lazy, as in QueryDocuments: the core is queried only once the result is enumerated,
        /// outside this try/catch.
        /// </summary>
        public IEnumerable<GohubEData> QueryEDatas(UInt64 lastRevision)
        {
            try
            {
                return _QueryEDatas(lastRevision);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Pushes the wrapper's core EData to the core update call; no new wrapper is returned.
        /// </summary>
        public void UpdateEData(GohubEData eData)
        {
            try
            {
                m.UpdateEData(eData.Core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Adds the EData's core object to the package named by id, then wraps the package object
        /// the core returns.
        /// </summary>
        public GohubPiPackage AddEDataToPiPackage(GohubEData eData, string piPackageId)
        {
            try
            {
                var core = m.AddEDataToPiPackage(eData.Core, piPackageId);
                return new GohubPiPackage(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public GohubPiPackage QueryPiPackage(string id)
        {
            try
            {
                var core = m.QueryPiPackage(id);
                return new GohubPiPackage(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Fetches the technical info for the id and wraps the core object in a new
        /// GohubWagonTechInfo.
        /// </summary>
        public GohubWagonTechInfo QueryWagonTechInfo(string id)
        {
            try
            {
                var core = m.QueryWagonTechInfo(id);
                return new GohubWagonTechInfo(core);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Passes the wagon number list straight through and returns the core's HTML string as is.
        /// </summary>
        public string QueryWagonTechInfoHTML(List<String> wagonsNumber)
        {
            try
            {
                var core = m.QueryWagonTechInfoHTML(wagonsNumber);
                return core;
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Lazy, as in QueryDocuments, backed by the _QueryPiPackages iterator.
        /// </summary>
        public IEnumerable<GohubPiPackage> QueryPiPackages(UInt64 lastRevision)
        {
            try
            {
                return _QueryPiPackages(lastRevision);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Sending is driven by the document's core object, which receives the core connection
        /// rather than this wrapper.
        /// </summary>
        public void SendDocument(GohubDocument document)
        {
            try
            {
                document.CoreDoc.Send(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Same as SendDocument, but for the Gu27 wrapper's core object.
        /// </summary>
        public void SendGu27(GohubGu27 document)
        {
            try
            {
                document.CoreDoc.Send(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Passes docId, along with the core connection, to the core document's SendReceived.
        /// </summary>
        public void SendReceivedDocument(GohubDocument document, string docId)
        {
            try
            {
                document.CoreDoc.SendReceived(m, docId);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void SendReceivedGu27(GohubGu27 gu27, string gu27Id)
        {
            try
            {
                gu27.CoreDoc.SendReceived(m, gu27Id);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// The core document signs itself through the core connection, the same object on which the
        /// OpenPrivateKey methods opened their key.
        /// </summary>
        public void SignDocument(GohubDocument document)
        {
            try
            {
                document.CoreDoc.Sign(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }


        public void SignGu27(GohubGu27 gu27)
        {
            try
            {
                gu27.CoreDoc.Sign(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Reclaim and delete take only an id and forward it to the core; the Gu27 variants below
        /// mirror them.
        /// </summary>
        public void ReclaimDocument(string docId)
        {
            try
            {
                m.ReclaimDocument(docId);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void ReclaimGu27(string gu27Id)
        {
            try
            {
                m.ReclaimGu27(gu27Id);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void DeleteDocument(string docId)
        {
            try
            {
                m.DeleteDocument(docId);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void DeleteGu27(string gu27Id)
        {
            try
            {
                m.DeleteGu27(gu27Id);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
        // dispose

        public void Dispose()
        {
            // The using statement captures the current value of m before the body nulls the field,
            // so the original connection is still disposed. On a second call m is already null,
            // and using skips Dispose for a null resource.
            using (m)
            {
                m = null;
            }
        }

        /// <summary>
        /// Iterator over the core's document list that wraps each item as it is yielded. Its body,
        /// including reading m, runs only during enumeration.
        /// </summary>
        private IEnumerable<GohubDocument> _QueryDocuments(int lastRevision,
                                                        bool validate)
        {
            foreach (Core.Document doc in m.QueryDocuments(lastRevision, validate))
            {
                yield return new GohubDocument(doc);
            }
        }

        /// <summary>
        /// Same as _QueryDocuments, but over the core's treatment list.
        /// </summary>
        private IEnumerable<GohubDocument> _QueryDocumentsWithTreatment(int lastRevision,
                                                        bool validate)
        {
            foreach (Core.Document doc in m.QueryDocumentsWithTreatment(lastRevision, validate))
            {
                yield return new GohubDocument(doc);
            }
        }

        /// <summary>
        /// Same yielding pattern as _QueryDocuments, producing Gu27 wrappers.
        /// </summary>
        private IEnumerable<GohubGu27> _QueryGu27s(int lastRevision,
                                                        bool validate)
        {
            foreach (Core.Gu27 doc in m.QueryGu27s(lastRevision, validate))
            {
                yield return new GohubGu27(doc);
            }
        }
        /// <summary>
        /// Unlike the revision queries, this builds the whole list at once, so core exceptions
        /// thrown while fetching are translated here.
        /// </summary>
        public List<GohubETechPdSaldo> QueryETechPdSaldo()
        {
            try
            {
                List<Core.ETechPdSaldo> list = m.QueryETechPdSaldo();
                List<GohubETechPdSaldo> result = new List<GohubETechPdSaldo>();
                foreach (Core.ETechPdSaldo saldo in list)
                {
                    result.Add(new GohubETechPdSaldo(saldo));
                }
                return result;
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Same as QueryDocument, but for the Fdu92 type, passing false as the second core
        /// argument.
        /// </summary>
        public GohubFdu92 QueryFdu92(string documentId)
        {
            try
            {
                Core.Fdu92 doc = m.QueryFdu92(documentId, false);
                return new GohubFdu92(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public byte[] QueryFdu92PrintableForm(string id)
        {
            try
            {
                byte[] form = m.QueryFdu92PrintableForm(id);
                return form;
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Looks up an Fdu92 by registration ESR value and number instead of by document id, and
        /// wraps whatever the core returns.
        /// </summary>
        public GohubFdu92 QueryFdu92_ByNumber(string registration_esr, string registration_num)
        {
            try
            {
                Core.Fdu92 doc = m.QueryFdu92_ByNumber(registration_esr, registration_num);
                return new GohubFdu92(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
        /// <summary>
        /// Iterator behind QueryFdu92s; it reads m and queries the core only when enumerated.
        /// </summary>
        private IEnumerable<GohubFdu92> _QueryFdu92s(UInt64 lastRevision,
                                                        bool validate)
        {
            foreach (Core.Fdu92 doc in m.QueryFdu92s(lastRevision, validate))
            {
                yield return new GohubFdu92(doc);
            }
        }

        /// <summary>
        /// Lazy, as in QueryDocuments: this try/catch does not cover enumeration.
        /// </summary>
        public IEnumerable<GohubFdu92> QueryFdu92s(UInt64 lastRevision)
        {
            try
            {
                return _QueryFdu92s(lastRevision, false);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// The Fdu92 core object signs itself through the core connection, like SignDocument.
        /// </summary>
        public void SignFdu92(GohubFdu92 Fdu92)
        {
            try
            {
                Fdu92.CoreDoc.Sign(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void SendFdu92(GohubFdu92 Fdu92)
        {
            try
            {
                Fdu92.CoreDoc.Send(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Forwards straight to the core with no try/catch, so a ClientException here reaches the
        /// caller unwrapped.
        /// </summary>
        public void RejectFdu92(String id)
        {
            m.RejectFdu92(id);
        }

        /// <summary>
        /// Fetches a Gu46 by document id, passing false as the second core argument as the other
        /// single-document queries do.
        /// </summary>
        public GohubGu46 QueryGu46(string documentId)
        {
            try
            {
                Core.Gu46 doc = m.QueryGu46(documentId, false);
                return new GohubGu46(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public byte[] QueryGu46PrintableForm(string id)
        {
            try
            {
                byte[] form = m.QueryGu46PrintableForm(id);
                return form;
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Iterator behind QueryGu46s, wrapping each core Gu46 as it is yielded.
        /// </summary>
        private IEnumerable<GohubGu46> _QueryGu46s(UInt64 lastRevision,
                                                        bool validate)
        {
            foreach (Core.Gu46 doc in m.QueryGu46s(lastRevision, validate))
            {
                yield return new GohubGu46(doc);
            }
        }

        /// <summary>
        /// Lazy, as in QueryDocuments.
        /// </summary>
        public IEnumerable<GohubGu46> QueryGu46s(UInt64 lastRevision)
        {
            try
            {
                return _QueryGu46s(lastRevision, false);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void SignGu46(GohubGu46 Gu46)
        {
            try
            {
                Gu46.CoreDoc.Sign(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void SendGu46(GohubGu46 Gu46)
        {
            try
            {
                Gu46.CoreDoc.Send(m);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Looks up a Gu46 by registration ESR value and number, mirroring QueryFdu92_ByNumber.
        /// </summary>
        public GohubGu46 QueryGu46_ByNumber(string registration_esr, string registration_num)
        {
            try
            {
                Core.Gu46 doc = m.QueryGu46_ByNumber(registration_esr, registration_num);
                return new GohubGu46(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Unlike the Fdu92 and Gu46 number lookups, this one also takes a registration date and
        /// passes it to the core.
        /// </summary>
        public GohubGu45 QueryGu45_ByNumber(string registration_esr, string registration_num,string registration_date)
        {
            try
            {
                Core.Gu45 doc = m.QueryGu45_ByNumber(registration_esr, registration_num, registration_date);
                return new GohubGu45(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }



        /// <summary>
        /// Fetches a Gu45 by document id, with false as the second core argument.
        /// </summary>
        public GohubGu45 QueryGu45(string documentId)
        {
            try
            {
                Core.Gu45 doc = m.QueryGu45(documentId, false);
                return new GohubGu45(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Iterator behind QueryGu45s; the core is queried only when enumeration begins.
        /// </summary>
        private IEnumerable<GohubGu45> _QueryGu45s(UInt64 lastRevision,
                                                        bool validate)
        {
            foreach (Core.Gu45 doc in m.QueryGu45s(lastRevision, validate))
            {
                yield return new GohubGu45(doc);
            }
        }

        /// <summary>
        /// Lazy, as in QueryDocuments.
        /// </summary>
        public IEnumerable<GohubGu45> QueryGu45s(UInt64 lastRevision)
        {
            try
            {
                return _QueryGu45s(lastRevision, false);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Like RejectFdu92, this has no try/catch, so ClientException is not translated.
        /// </summary>
        public void RejectGu46(String id)
        {
            m.RejectGu46(id);
        }

        /// <summary>
        /// Runs once, before the first instance is built or any static member is used. If Activate
        /// throws, the runtime raises TypeInitializationException, and later uses of the type fail
        /// as well.
        /// </summary>
        static GohubConnection()
        {
            ClienAgent.Activate();
        }


        /// <summary>
        /// Iterator behind QueryInformServicesDocs, wrapping each core doc as it is yielded.
        /// </summary>
        private IEnumerable<GohubInformServicesDoc> _QueryInformServicesDocs(UInt64 lastRevision)
        {
            foreach (Core.InformServicesDoc doc in m.QueryInformServicesDocs(lastRevision))
            {
                yield return new GohubInformServicesDoc(doc);
            }
        }

        /// <summary>
        /// Iterator behind QueryPiPackages; it reads m only when enumerated.
        /// </summary>
        private IEnumerable<GohubPiPackage> _QueryPiPackages(UInt64 lastRevision)
        {
            foreach (Core.PiPackage package in m.QueryPiPackages(lastRevision))
            {
                yield return new GohubPiPackage(package);
            }
        }

        /// <summary>
        /// Iterator behind QueryEDatas, wrapping each core EData in turn.
        /// </summary>
        private IEnumerable<GohubEData> _QueryEDatas(UInt64 lastRevision)
        {
            foreach (Core.EData eData in m.QueryEDatas(lastRevision))
            {
                yield return new GohubEData(eData);
            }
        }

        /// <summary>
        /// Returns the core's list object directly. QueryMPMonthsString below returns the core's
        /// string form instead.
        /// </summary>
        public List<String> QueryMPMonths()
        {
            try
            {
                return m.QueryMPMonths();
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Builds the result eagerly, wrapping each core load number in core order; an empty core
        /// list yields an empty list.
        /// </summary>
        public List<GohubEOrderLoadNumber> QueryEOrderLoadNumber(String departureId, String arrivedId, string planLoadDate)
        {
            try
            {
                List<Core.EOrderLoadNumber> list = m.QueryEOrderLoadNumber(departureId, arrivedId, planLoadDate);
                List<GohubEOrderLoadNumber> result = new List<GohubEOrderLoadNumber>();
                foreach (Core.EOrderLoadNumber core in list)
                {
                    result.Add(new GohubEOrderLoadNumber(core));
                }
                return result;
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public String QueryMPMonthsString()
        {
            try
            {
                return m.QueryMPMonthsString();
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public byte[] QueryOrdersForMonth(String month)
        {
            try
            {
                return m.QueryOrdersForMonth(month);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Overload that passes a login and password to the core along with the month; the overload
        /// above sends only the month.
        /// </summary>
        public byte[] QueryOrdersForMonth(String month, String login, String password)
        {
            try
            {
                return m.QueryOrdersForMonth(month, login, password);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public void QueryAndSaveOrdersForMonth(String month, String path)
        {
            try
            {
                m.QueryAndSaveOrdersForMonth(month, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Save-to-path counterpart of the credential overload of QueryOrdersForMonth.
        /// </summary>
        public void QueryAndSaveOrdersForMonth(String month, String login, String password, String path)
        {
            try
            {
                m.QueryAndSaveOrdersForMonth(month, login, password, path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Fetches one doc by numeric id, the same UInt64 type used as the revision for the list
        /// query.
        /// </summary>
        public GohubInformServicesDoc QueryInformServicesDoc(UInt64 id)
        {
            try
            {
                Core.InformServicesDoc doc = m.QueryInformServicesDoc(id);
                return new GohubInformServicesDoc(doc);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Lazy, as in QueryDocuments: enumeration runs outside this try/catch.
        /// </summary>
        public IEnumerable<GohubInformServicesDoc> QueryInformServicesDocs(UInt64 lastRevision)
        {
            try
            {
                return _QueryInformServicesDocs(lastRevision);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Cached wrapper for the core signer, read by SignerInfo. Every key method sets it to null
        /// so the wrapper is rebuilt.
        /// </summary>
        private GohubSigner _signerInfo;
        /// <summary>
        /// The core connection this object creates and owns. Dispose releases it and sets it to
        /// null, after which any member that uses it throws NullReferenceException.
        /// </summary>
        private Core.Connection m;
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        private GohubDocumentFilter _DocumentFilter;
    }
}
