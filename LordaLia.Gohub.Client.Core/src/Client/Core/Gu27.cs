/*
 * Wraps a parsed EGU27 document and moves it between files, XML text, byte arrays and the server.
 * Every static factory ends in the private constructor, which requires a non-null document and
 * stores a status and an optional connection. Sign writes a signature into the held document and
 * clears the cached signer data, so the next read of SignerInfo verifies the new signature. Send
 * and SendReceived need the document's own status to be Item0, serialize it and overwrite Id,
 * Revision and Status from the server reply. A second copy of the document comes either from
 * SetXmlData or from the connection, by version number; InformServicesDoc separately holds file
 * bytes and writes them to disk.
 */
using System;
using System.Text;
using System.IO.Compression;
using LordaLia.Gohub.Protocol;
using ClientError = LordaLia.Gohub.Client.Core.ClientError;
using System.Xml;
using System.Linq.Expressions;
using LordaLia.CryptoDoc.Common;
using LordaLia.CryptoLib2;
using LordaLia.Gohub.Proxy.Common.Common;


namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Client-side handle for one document: the parsed XML in _xml is what gets signed, serialized,
    /// saved and sent, while Id, Revision and Status are refreshed only by a successful send.
    /// </summary>
    public class Gu27
    {
        /// <summary>
        /// Таможенный идентификатор.
        /// </summary>
        public string Id;

        /// <summary>
        /// Ревизия документа.
        /// </summary>
        public int Revision;

    

        /// <summary>
        /// Данные подписи
        /// </summary>
        private SignerInfo _SignerInfo;

        /// <summary>
        /// Исходные данные - содержимое ответа при получении из сети.
        /// </summary>
        private LordaLia.CryptoDoc.Gu27.EGU27 _xml;


        /// <summary>
        /// Separate copy filled only by SetXmlData; GetXmlData returns it when asked for version 17
        /// and never falls back to _xml.
        /// </summary>
        private LordaLia.CryptoDoc.Gu27.EGU27 _xmlData;

        /// <summary>
        /// Статус(Состояние) Gu27
        /// </summary>
        private Gu27Status _status;

        /// <summary>
        /// May be null (Load, FromXmlText); it is read only by GetXmlData, which then returns null
        /// for every version except 17.
        /// </summary>
        private Connection _conn;

        /// <summary>
        /// Текущий статус Gu27
        /// </summary>
        public Gu27Status Status
        {
            get { return _status; }
            // Internal setter: outside this assembly the status changes only through a send reply
            // or the value given to a factory.
            internal set { _status = value; }
        }


        #region ---------------------Подпись-проверка подписи отправителя--------------------- 

        /// <summary>
        /// Признак наличия электронной подписи
        /// </summary>
        public bool HasSignature
        {
            // Checks only that a signature element is present, not that it verifies; reading
            // SignerInfo performs the actual check.
            get { return _xml.Signature != null; }
        }

        /// <summary>
        /// Данные подписанта.
        /// Информация о владельце (абоненте) ключа электронной подписи, с использованием которых был подписан документ.
        /// </summary>
        public SignerInfo SignerInfo
        {
            get
            {
                // Checked before the try block, so this ClientException reaches the caller
                // directly and no verification is attempted.
                if (_xml.Signature == null)
                    throw new ClientException(ClientError.Code.gohub_document_has_not_signature);

                try
                {
                    // Verification result is cached; later reads skip the check until Sign resets
                    // the field to null.
                    if (_SignerInfo == null)
                    {
                        // Вычисляем данные для проверки подписи
                        var canonicalData = _xml.GetCanonicalData();

                        // Проверяем подпись
                        _SignerInfo = SignerManager.Instance.VerifySignature(canonicalData, _xml.Signature);
                        // A null result from VerifySignature is treated as a failed signature, so
                        // a successful read never returns null.
                        if (_SignerInfo == null)
                            throw new ClientException(ClientError.Code.gohub_document_signature_verification_failed);
                    }

                    return _SignerInfo;
                }
                catch (ClientException)
                {
                    // ClientExceptions, including the one thrown just above, pass through
                    // unchanged so their specific error code is not replaced.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure (canonicalization, crypto errors) is reported under the
                    // verification-failed code with the original exception kept as inner.
                    throw new ClientException(ClientError.Code.gohub_document_signature_verification_failed, ex);
                }
            }
        }

        /// <summary>
        /// Подписать данные собственной УКЭП
        /// </summary>
        public void Sign(Connection connection)
        {
            // The connection argument is not used; signing happens locally through SignerManager.
            try
            {
                // Вычисляем данные для подписи
                var canonicalData = ToCanonical();

                // Подписываем данные
                _xml.Signature = SignerManager.Instance.SignData(canonicalData);
                // Drops the signer data cached from any earlier signature, forcing SignerInfo to
                // verify the signature just written.
                _SignerInfo = null;
            }
            catch (Exception ex)
            {
                // Every failure, including a ClientException thrown inside, is wrapped under the
                // could-not-be-signed code.
                throw new ClientException(ClientError.Code.gohub_document_could_not_be_signed, ex);
            }
        }
        #endregion


        /// <summary>
        /// Отправляет документ
        /// </summary>
        public void Send(Connection connection)
        {
            try
            {
                // Runs first so a document in the wrong state fails before any signature check,
                // serialization or network call.
                CheckStateForSend();

                // Данные получателя
                var receiverName = ExtractSignerName();

                // Преобразуем документ в поток байт
                var content = Serialize(MakeEncoding(Encoding.UTF8.CodePage));

                // отправляем данные на сервер. При получении ответа - этот объект примет новое состояние
                var request = new LordaLia.Gohub.Protocol.SendGu27Request(content, receiverName);

                // The reply is cast to SendGu27Response below; a reply of another type throws
                // InvalidCastException, which ends up as gohub_document_sending_failed.
                var proxyResponse = connection.Query(request);
                if (proxyResponse == null)
                    throw new System.Runtime.Remoting.RemotingException("Exchange failed");

                var response = (SendGu27Response)proxyResponse;
                // The three fields are set only after the reply has arrived and been cast, so a
                // failed send leaves the previous Id, Revision and Status in place.
                this.Revision = response.Revision;
                this.Id = response.Id;
                this.Status = response.Status;
            }
            catch (ClientException)
            {
                // Rethrown as is so state and signature errors keep their own codes instead of
                // becoming sending_failed.
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_sending_failed, ex);
            }
        }

        /// <summary>
        /// Returns null when the document carries no signature. Otherwise it prefers the signer's
        /// Name and falls back to the trimmed FullName: Name "" with FullName "  Org  " yields
        /// "Org". Reading SignerInfo here verifies the signature, so an invalid one makes Send
        /// fail.
        /// </summary>
        private string ExtractSignerName()
        {
            string receiverName = null;
            if (HasSignature)
            {
                var signerInfo = SignerInfo;

                var signerOrg = signerInfo.FullName;
                if (signerOrg != null)
                    signerOrg = signerOrg.Trim();

                // Trimming affects only the fallback; a non-empty Name is returned exactly as
                // stored.
                receiverName = String.IsNullOrEmpty(signerInfo.Name) ? signerOrg : signerInfo.Name;
            }
            return receiverName;
        }

        /// <summary>
        /// Проверяет статус перед вызовом Send. Если статус не позволяет - вызывает исключение
        /// </summary>
        private void CheckStateForSend()
        {
            var xmlStatus = _xml.Status;
            // Only Item0 is accepted; the thrown message includes the actual status value.
            if (xmlStatus != CryptoDoc.Gu27.EGU27Status.Item0)
                throw new ClientException(
                    ClientError.Code.gohub_invalid_operation,
                    String.Format("It is impossible to send document in the state '{0}'",
                    _xml.Status));
        }
        /// <summary>
        /// Отправляет документ
        /// </summary>
        public void SendReceived(Connection connection, string gu27Id)
        {
            try
            {
                // Same state rule as CheckStateForSend, repeated inline.
                var xmlStatus = _xml.Status;
                if (xmlStatus != CryptoDoc.Gu27.EGU27Status.Item0)
                    throw new ClientException(
                        ClientError.Code.gohub_invalid_operation,
                        String.Format("It is impossible to send document in the state '{0}'",
                        _xml.Status));

                // Преобразуем документ в поток байт
                var content = Serialize(MakeEncoding(Encoding.UTF8.CodePage));

                // отправляем данные на сервер. При получении ответа - этот объект примет новое состояние
                var request = new LordaLia.Gohub.Protocol.SendArrivedGu27Request();
                // Unlike Send, this request names an existing document id supplied by the caller.
                request.DocId = gu27Id;
                request.Bytes = content;
                // Uses only SignerInfo.Name, without the FullName fallback that Send applies, so
                // an empty Name is sent as is; a bad signature throws here.
                request.ReceiverName = HasSignature ? this.SignerInfo.Name : null;

                var proxyResponse = connection.Query(request);
                if (proxyResponse == null)
                    throw new System.Runtime.Remoting.RemotingException("Exchange failed");

                // The reply is handled as a SendGu27Response, the same type Send expects, and
                // updates the same three fields.
                var response = (SendGu27Response)proxyResponse;
                this.Revision = response.Revision;
                this.Id = response.Id;
                this.Status = response.Status;
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_sending_failed, ex);
            }
        }

        /// <summary>
        /// Загрузка из файла
        /// </summary>
        public static Gu27 Load(string path, bool validate)
        {
            try
            {
                // Reads the whole file at once; a missing file or read error is caught below and
                // reported with the path.
                var content = System.IO.File.ReadAllBytes(path);
                // A null schema set is passed when validate is false.
                var xml = CryptoDoc.Gu27.EGU27.Load(content, validate ? Schemas.Collection : null);

                // Формируем объект по умолчанию состояния "Черновик"
                return new Gu27(xml, Gu27Status.NotSent, null);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_loading_failed,
                    String.Format("Loading path = {0}", path), ex);
            }
        }

        /// <summary>
        /// Создание из xml объекта
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="status"></param>
        /// <param name="validate"></param>
        /// <returns></returns>
        public static Gu27 FromXml(XmlElement xmlElement, Gu27Status status, bool validate, Connection conn)
        {
            try
            {
                XmlCleaner.CleanXml(xmlElement);
                // The element is cleaned first, then its OuterXml is re-parsed into the typed
                // EGU27 model.
                var xml = CryptoDoc.Gu27.XmlParser.Parse<CryptoDoc.Gu27.EGU27>(xmlElement.OuterXml, validate ? Schemas.Collection : null);
                return new Gu27(xml, status, conn);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, ex);
            }
        }

        /// <summary>
        /// Создание из xml дом документа
        /// </summary>
        public static Gu27 FromXml(XmlDocument xmlDocument, Gu27Status status, bool validate, Connection conn)
        {
            try
            {
                // A null DocumentElement or any failure from the element overload, already a
                // ClientException, is wrapped once more under the same creation code.
                return FromXml(xmlDocument.DocumentElement, status, validate, conn);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, ex);
            }
        }

        /// <summary>Создать документ из XML текста</summary>
        public static Gu27 FromXmlText(string xmlText, Gu27Status status, bool validate)
        {
            try
            {
                // Преобразуем в XML
                var xml = CryptoDoc.Gu27.XmlParser.Parse<XmlDocument>(xmlText, validate ? Schemas.Collection : null);

                // Формируем по XML
                return FromXml(xml, status, false, null);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, ex);
            }
        }

        /// <summary>Создать документ из потока байт</summary>
        public static Gu27 Deserialize(byte[] content, Gu27Status status, bool validate, Connection conn)
        {
            try
            {
                // Преобразуем в XML
                var xml = CryptoDoc.Gu27.XmlParser.Deserialize<XmlDocument>(content, validate ? Schemas.Collection : null);

                // Формируем по XML
                return FromXml(xml, status, false, conn);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, ex);
            }
        }

        #region XML

        /// <summary>
        /// Получить XML документа
        /// </summary>
        public string GetXmlText()
        {
            try
            {
                // Serializes the held _xml, not the data copy from GetXmlData.
                return CryptoDoc.Gu27.XmlParser.ToString(_xml, false);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, ex);
            }
        }

        /// <summary>
        /// Returns null when GetXmlData finds nothing: version 17 with no SetXmlData call yet, or
        /// any other version without a connection.
        /// </summary>
        public string GetDataXmlText(int gu27Version)
        {
            try
            {
                CryptoDoc.Gu27.EGU27 xml = GetXmlData(gu27Version);
                if (xml == null) return null;
                return CryptoDoc.Gu27.XmlParser.ToString(xml, false);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, ex);
            }
        }
        /// <summary>Сохранение исходного XML данных</summary>
        public void Save(string path, Encoding encoding)
        {
            try
            {
                // Writes the held _xml in the given encoding; the error message records the path,
                // encoding name and code page.
                CryptoDoc.Gu27.XmlParser.Save(_xml, path, encoding);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed,
                    String.Format("Saving path = {0} encoding = {1} codepage = {2}", path, encoding.HeaderName, encoding.CodePage), ex);
            }
        }

        public void SaveData(string path, Encoding encoding, int gu27Version)
        {
            try
            {
                // The version is resolved through GetXmlData, so this may trigger a server query
                // via the connection.
                CryptoDoc.Gu27.XmlParser.Save(GetXmlData(gu27Version), path, encoding);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed,
                    String.Format("Saving path = {0} encoding = {1} codepage = {2}", path, encoding.HeaderName, encoding.CodePage), ex);
            }
        }

        /// <summary>
        /// Сериализация Xml значений
        /// </summary>
        public byte[] Serialize(Encoding encoding)
        {
            try
            {
                // Send and SendReceived call this with the encoding built by MakeEncoding from the
                // UTF-8 code page.
                return CryptoDoc.Gu27.XmlParser.Serialize(_xml, encoding);
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, ex);
            }
        }
        #endregion

        #region Кодовые страницы

        /// <summary>Создать объект кодовой страницы по коду, обрабатого исключения конструктора</summary>
        public static Encoding MakeEncoding(int codePage)
        {
            try
            {
                // The CodePages.UNICODE_UTF8 case builds UTF8Encoding(false, true): no byte-order
                // mark, and invalid bytes throw instead of being replaced. Any other value goes to
                // Encoding.GetEncoding.
                switch (codePage)
                {
                    case CodePages.UNICODE_UTF8:
                        return new UTF8Encoding(false, true);
                    default:
                        return Encoding.GetEncoding(codePage);
                }
            }
            catch (Exception ex)
            {
                // An unknown or unsupported code page surfaces as gohub_invalid_code_page with the
                // number in the message.
                throw new ClientException(ClientError.Code.gohub_invalid_code_page, String.Format("Code page = {0}", codePage), ex);
            }
        }

        #endregion

        #region Служебные методы

        /// <summary>Конструктор отправляемого/принятого документа</summary>
        private Gu27(CryptoDoc.Gu27.EGU27 xml, Gu27Status status, Connection conn)
        {
            // Every factory passes through here, so _xml is never null after construction and the
            // members that dereference it need no null check.
            if (xml == null)
                throw new ArgumentNullException("xml");
            _xml = xml;
            _conn = conn;
            _status = status;
        }

        /// <summary>
        /// Получить канонизированные данные.
        /// </summary>
        private byte[] ToCanonical()
        {
            // Sign and the SignerInfo getter both call GetCanonicalData on _xml, so the bytes
            // signed and the bytes verified come from the same method.
            return _xml.GetCanonicalData();
        }

        private CryptoDoc.Gu27.EGU27 GetXmlData(int gu27Version)
        {
            // Version 17 is served from the field set by SetXmlData, with no network call.
            if (gu27Version == 17)
                return _xmlData;

            if (_conn == null)
                return null;

            // Queries by the current Id, so for a document never sent Id is whatever was last
            // assigned, possibly null.
            byte[] zipBytes = _conn.QueryDocumentData(Id, gu27Version);
            return GetXml(zipBytes);
        }

        /// <summary>
        /// Replaces the version-17 copy; the bytes are parsed immediately, so malformed content
        /// throws here without the ClientException wrapping used elsewhere.
        /// </summary>
        public void SetXmlData(byte[] content)
        {
            _xmlData = GetXml(content);
        }

        private CryptoDoc.Gu27.EGU27 GetXml(byte[] content)
        {
            // Bytes are deserialized without schema, cleaned, then the root's OuterXml is parsed
            // again into the typed model; GetXmlData and SetXmlData both go through here.
            var doc = CryptoDoc.Gu27.XmlParser.Deserialize<XmlDocument>(content, null);
            var xmlElement = doc.DocumentElement;
            XmlCleaner.CleanXml(xmlElement);

            return CryptoDoc.Gu27.XmlParser.Parse<CryptoDoc.Gu27.EGU27>(xmlElement.OuterXml, null);
        }
        #endregion
    }

    /// <summary>
    /// Holds one file received from the service, raw bytes plus an XML form, each written to disk
    /// by its own method.
    /// </summary>
    public class InformServicesDoc
    {
        public UInt64? Id;
        public UInt64? Revision;
        public string Comment;
        public DateTime? CreatedDate;
        public DateTime? DocDate;
        public byte[] FileBody;
        public string FileName;
        public byte[] FileBodyXML;
        public bool IsEmpty;

        public void Save(string path)
        {
            try
            {
                // When FileBody is null the method returns without writing anything and without an
                // error.
                if (FileBody != null)
                {
                    // WriteAllBytes creates or overwrites the target file.
                    System.IO.File.WriteAllBytes(path, FileBody);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Failures such as a bad path or denied access are reported with the path under
                // the inform-services saving code.
                throw new ClientException(ClientError.Code.gohub_inform_services_doc_saving_failed,
                    String.Format("Saving path = {0}", path), ex);
            }
        }

        public void SaveXml(string path)
        {
            try
            {
                // Same rule as Save, applied to the XML bytes: null means nothing is written.
                if (FileBodyXML != null)
                {
                    System.IO.File.WriteAllBytes(path, FileBodyXML);
                    return;
                }
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_inform_services_doc_saving_failed,
                    String.Format("Saving path = {0}", path), ex);
            }
        }
    }
}

// Gu27.cs opens this namespace and takes no type from it.
namespace LordaLia.Gohub.Proxy.Common.Common { }
