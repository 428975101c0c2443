/*
 * Wraps a loaded Fdu92 document (IEFdu92) together with a client-side id, revision and status, and
 * carries it through loading, signing and sending. Static factories build instances from a file, a
 * byte array, a stream or XML text. The file and XML-text paths also check that the document's own
 * stage matches the status the caller asks for. Sign takes the code and name of the second payer
 * element, signs the canonical data and marks the object Signed. Send requires that status,
 * serializes to UTF-8, posts the request over a Connection and adopts the Id, Revision and Status
 * the server returns. The verified signer is cached per instance, while schema-validation messages
 * go to static fields shared by every load.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoLib2;

namespace LordaLia.Gohub.Client.Core
{

    public class Fdu92
    {
        /// <summary>
        /// Must be non-null, because the constructor rejects null; Send replaces it with the id the
        /// server returns.
        /// </summary>
        public string Id;
        /// <summary>
        /// Stays 0 until a successful Send copies the server's revision into it.
        /// </summary>
        public ulong Revision;
        /// <summary>
        /// This field and registration_num are read only by QueryFdu92_ByNymber, which uses them as
        /// the lookup keys for the server query.
        /// </summary>
        public string registration_esr;
        public string registration_num;

        /// <summary>
        /// Static, so one pair of messages is shared by every instance; ValidationCallBack writes
        /// them and Load(id, path) reads and clears them.
        /// </summary>
        private static string Error;
        private static string Warning;

        /// <summary>
        /// Client-level status, separate from the document's internal stage, which the code always
        /// writes as the fully qualified LordaLia.CryptoDoc.Fdu92.Fdu92Status.
        /// </summary>
        private Fdu92Status _status;

        /// <summary>
        /// Null means the signature has not been verified yet, or that Sign has replaced it since
        /// the last verification.
        /// </summary>
        private SignerInfo _SignerInfo;
        /// <summary>
        /// _code and _name come from the second payer element during Sign and go out with Send;
        /// they stay null if that element or its attributes are absent, and are never reset between
        /// calls.
        /// </summary>
        private string _code;
        private string _name;

        /// <summary>
        /// Never null after construction, so members dereference it without checks.
        /// </summary>
        private IEFdu92 _edoc;

        public Fdu92Status Status
        {
            get { return _status; }
            internal set { _status = value; }
        }

        /// <summary>
        /// Unlike the other factories, this overload neither validates, checks the stage nor wraps
        /// exceptions, so parser errors reach the caller unchanged.
        /// </summary>
        public static Fdu92 Deserialize(string id, byte[] bytes, Fdu92Status status)
        {
            return new Fdu92(id, EFdu92Manager.Load(bytes), status);
        }

        public bool HasSignature
        {
            // A null signature means unsigned; any non-null array, even an empty one, counts as
            // signed.
            get { return _edoc.GetSignature() != null; }
        }

        public SignerInfo SignerInfo
        {
            get
            {
                if (_edoc.GetSignature() == null)
                {
                    throw new ClientException(ClientError.Code.gohub_fdu92_has_no_signature);
                }
                try
                {
                    // The verification result is cached. Sign clears it when it sets a new
                    // signature.
                    if (_SignerInfo == null)
                    {
                        byte[] canonical = _edoc.GetCanonicalData();
                        _SignerInfo = SignerManager.Instance.VerifySignature(canonical, _edoc.GetSignature());
                        // A null result counts as a failure and is not cached, so the next access
                        // runs verification again.
                        if (_SignerInfo == null)
                        {
                            throw new ClientException(ClientError.Code.gohub_fdu92_signature_verification_failed);
                        }
                    }
                    return _SignerInfo;
                }
                catch(ClientException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new ClientException(ClientError.Code.gohub_fdu92_signature_verification_failed, e);
                }
            }
        }

        /// <summary>
        /// Writes the same bytes Serialize returns; on failure the message records the path and the
        /// encoding's header name and code page.
        /// </summary>
        public void Save(string path, Encoding encoding)
        {
            try
            {
                File.WriteAllBytes(path, _edoc.ToBytes(encoding, true, false));
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_fdu92_saving_failed, string.Format("Saving path = {0} encoding = {1} codepage = {2}", path, encoding.HeaderName, encoding.CodePage), e);
            }
        }

        public byte[] Serialize(Encoding encoding)
        {
            try
            {
                return _edoc.ToBytes(encoding, true, false);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_fdu92_saving_failed, e);
            }
        }

        public void Sign(Connection connection)
        {
            try
            {
                // The payer lookup works on a parsed copy of the document, so it does not alter
                // _edoc.
                var data = ToXml();

                var node_list = data.GetElementsByTagName("payer");

                // Index 1 is the second payer element in document order. For example, with two
                // payer elements whose second has code="A" name="B", _code becomes "A" and _name
                // "B"; with only one, both keep their earlier values.
                if (node_list.Count > 1)
                {
                    string XML_up = node_list[1].OuterXml;
                    // The element is re-parsed on its own so its attributes can be read from a
                    // standalone root node.
                    XmlDocument upXml = new XmlDocument();
                    upXml.LoadXml(XML_up);
                    XmlNode upNode = upXml.DocumentElement;

                    if (upNode != null)
                    {
                        XmlAttribute code = upNode.Attributes["code"];
                        if (code != null)
                        {
                            _code = code.Value;
                        }
                        XmlAttribute name = upNode.Attributes["name"];
                        if (name != null)
                        {
                            _name = name.Value;
                        }
                    }
                }
                // The stage is checked only after the payer values are taken, so a rejected Sign
                // can still have updated _code and _name.
                CheckStateForSign();
                // The canonical form is signed, not the serialized bytes, because SignerInfo
                // verifies against that same canonical form.
                _edoc.SetSignature(SignerManager.Instance.SignData(_edoc.GetCanonicalData()));
                // Clears the cached signer so the next SignerInfo access verifies the new
                // signature instead of returning the old result.
                _SignerInfo = null;
                // Setting Signed is what lets CheckStateForSend accept a later Send.
                _status = Fdu92Status.Signed;

            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_could_not_be_signed, e);
            }
        }

        public byte[] QueryFdu92_ByNymber(Connection connection)
        {
            try
            {
                var query = new Protocol.QueryFdu92Request_ByNumber()
                {
                    registration_esr = this.registration_esr,
                    registration_num = this.registration_num,
                };

                // A null answer or an answer of another type makes the cast below throw, and that
                // is wrapped as gohub_document_sending_failed.
                object answer = connection.Query(query);

                // The server answers this request with a QueryFdu92Response; the document bytes
                // are its Data.
                return ((Protocol.QueryFdu92Response) answer).Data;
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_sending_failed, e);
            }
        }

        public void Send(Connection connection)
        {
            try
            {
                // The status check runs first, so an unsigned object fails before any signature
                // verification or network call.
                CheckStateForSend();
                // This can verify the signature, so a bad signature stops the send with a
                // verification ClientException.
                string signerName = ExtractSignerName();

                // Always sent as UTF-8, whatever encoding the document was loaded with.
                byte[] content = Serialize(Document.MakeEncoding(CodePages.UNICODE_UTF8));

                var request = new Protocol.SendFdu92Request(
                    Id, content, signerName,
                    _code, _name);
                object answer = connection.Query(request);
                if (answer == null)
                {
                    throw new System.Runtime.Remoting.RemotingException("Exchange failed");
                }
                Protocol.SendFdu92Response response = (Protocol.SendFdu92Response) answer;
                // The server's Revision, Id and Status overwrite the local values only after a
                // non-null answer was cast successfully.
                Revision = response.Revision;
                Id = response.Id;
                Status = response.Status;
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_sending_failed, e);
            }
        }

        private string ExtractSignerName()
        {
            // Stays null when the document is unsigned, and the request then carries no signer
            // name.
            string signerName = null;
            if (HasSignature)
            {
                SignerInfo signerInfo = this.SignerInfo;
                var fullName = signerInfo.FullName;
                if (fullName != null)
                {
                    fullName = fullName.Trim();
                }

                // The trimmed full name wins; for example, a FullName of "  " trims to "" and Name
                // is used instead.
                signerName = string.IsNullOrEmpty(fullName) ? signerInfo.Name : fullName;
            }
            return signerName;
        }

        private void CheckStateForSend()
        {
            // Only client status Signed is accepted, which normally means Sign ran on this
            // instance or the object was loaded as Signed.
            if (_status != Fdu92Status.Signed)
            {
                throw new ClientException(ClientError.Code.gohub_invalid_operation,
                                          string.Format("It is impossible to send fdu92 in the state '{0}'", _status));
            }
        }

        private void CheckStateForSign()
        {
            // Signing is allowed at two document stages only, CheckState and WaitOtherSide; any
            // other stage is rejected with its name in the message.
            if (_edoc.GetStatus() != LordaLia.CryptoDoc.Fdu92.Fdu92Status.CheckState)
            {
                if (_edoc.GetStatus() != LordaLia.CryptoDoc.Fdu92.Fdu92Status.WaitOtherSide)
                {
                    throw new ClientException(ClientError.Code.gohub_invalid_operation,
                                              string.Format("It is impossible to sign fdu92 at the stage '{0}'",
                                                            _edoc.GetStatus()));
                }
            }
        }

        /// <summary>
        /// Loads a file as client status Signed; validate chooses whether the Fdu92 schema
        /// collection is passed to the parser. Every failure, ClientException included, is wrapped
        /// as gohub_document_loading_failed with the path.
        /// </summary>
        public static Fdu92 Load(string id, string path,  bool validate)
        {
            try
            {
                Fdu92 eDoc = LoadFdu92FromFile(id, path, Fdu92Status.Signed, validate);
                CheckStatuses(eDoc._edoc, Fdu92Status.Signed);
                return eDoc;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_loading_failed, string.Format("Loading path = {0}", path), e);
            }
        }

        /// <summary>
        /// Validation problems do not stop parsing. They are collected by ValidationCallBack and
        /// thrown afterwards. Error wins over Warning, and both are cleared before each load.
        /// </summary>
        public static Fdu92 Load(string id, string path)
        {
            Error = null;
            Warning = null;
            // If this call throws, the checks below are skipped and the messages stay in the
            // static fields until the next call clears them.
            Fdu92 fdu92 = Load(id, path, ValidationCallBack);
            if (!string.IsNullOrEmpty(Error))
            {
                var result = new ClientException(ClientError.Code.gohub_fdu92_load_failed, Error);
                Error = null;
                throw result;
            }
            if (!string.IsNullOrEmpty(Warning))
            {
                var result = new ClientException(ClientError.Code.gohub_fdu92_load_failed, Warning);
                Warning = null;
                throw result;
            }
            return fdu92;
        }

        /// <summary>
        /// The schema collection is supplied only when handler is non-null, so passing null loads
        /// without validation.
        /// </summary>
        public static Fdu92 Load(string id, string path, ValidationEventHandler handler)
        {
            try
            {
                Fdu92 eDoc = LoadFdu92FromFile(id, path, Fdu92Status.Signed, handler);
                CheckStatuses(eDoc._edoc, Fdu92Status.Signed);
                return eDoc;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_loading_failed, string.Format("Loading path = {0}", path), e);
            }
        }


        public static void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            // Each call overwrites the previous message, so only the last warning and the last
            // error of a load survive.
            if (args.Severity == XmlSeverityType.Warning)
            {
                Warning = string.Format("Warning: Matching schema not found. No validation occurred. {0}", args.Message);
            }
            else
            {
                // Every severity other than Warning is recorded as an error.
                Error = string.Format("Validation error: {0}", args.Message);
            }
        }

        private static Fdu92 LoadFdu92FromFile(string id, string path, Fdu92Status status, ValidationEventHandler handler)
        {
            // Overloads differ only in how validation is requested, by a handler or by a flag;
            // both read the whole file into memory first.
            return new Fdu92(id, EFdu92Manager.Load(File.ReadAllBytes(path), handler != null ? Schemas.Fdu92Collection : null, handler), status);
        }

        private static Fdu92 LoadFdu92FromFile(string id, string path, Fdu92Status status, bool validate)
        {
            return new Fdu92(id, EFdu92Manager.Load(File.ReadAllBytes(path), validate ? Schemas.Fdu92Collection : null), status);
        }

        /// <summary>
        /// The XML text is decoded by Deserialize(TextReader), and the document's stage is then
        /// checked against the requested status, so a mismatch fails with
        /// gohub_document_creation_failed.
        /// </summary>
        public static Fdu92 FromXmlText(string id, string xmlText, Fdu92Status status, bool validate)
        {
            try
            {
                using (StringReader stringReader = new StringReader(xmlText))
                {
                    Fdu92 fdu92 = Deserialize(id, stringReader, status, validate);
                    CheckStatuses(fdu92._edoc, status);
                    return fdu92;
                }
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        /// <summary>
        /// Builds the object without a stage check, so any status is accepted whatever stage the
        /// document is at.
        /// </summary>
        public static Fdu92 Deserialize(string id, byte[] content, Fdu92Status status, bool validate)
        {
            try
            {
                return new Fdu92(id, EFdu92Manager.Load(content), status);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        public static Fdu92 Deserialize(string id, Stream input, Fdu92Status status, bool validate)
        {
            try
            {
                // The whole stream is read into memory before parsing.
                byte[] content = ReadFully(input);
                return new Fdu92(id, EFdu92Manager.Load(content), status);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        private static byte[] ReadFully(Stream input)
        {
            // Reads 16 KiB at a time, starting from the stream's current position, until Read
            // returns 0; the stream is not disposed here.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        public static Fdu92 Deserialize(string id, TextReader textReader, Fdu92Status status, bool validate)
        {
            try
            {
                // The text is encoded with the encoding its XML declaration names, or UTF-8.
                string text = textReader.ReadToEnd();
                // For example, a declaration naming windows-1251 produces bytes in that code page,
                // while text without a declaration or encoding attribute is encoded as UTF-8.
                byte[] content = GetDeclaredEncoding(text).GetBytes(text);
                // Passes on to the three-argument byte overload, whose exceptions this method's
                // catch then wraps.
                return Deserialize(id, content, status);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        internal static Encoding GetDeclaredEncoding(string text)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(text)))
            {
                // Only the first node is inspected, so the declaration must open the text;
                // malformed text makes Read throw an XmlException, and callers wrap it.
                if (reader.Read() && reader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    string name = reader.GetAttribute("encoding");
                    if (!string.IsNullOrEmpty(name))
                    {
                        // An unknown encoding name makes Encoding.GetEncoding throw, which the
                        // calling Deserialize wraps as gohub_document_creation_failed.
                        return Encoding.GetEncoding(name);
                    }
                }
            }
            return Encoding.UTF8;
        }

        public XmlDocument ToXml()
        {
            try
            {
                // A new document is parsed from serialized UTF-8 bytes on every call, so changes
                // to it do not reach _edoc.
                XmlDocument document = new XmlDocument();
                using (MemoryStream mem = new MemoryStream(_edoc.ToBytes(Encoding.UTF8, true, false)))
                {
                    document.Load(mem);
                }

                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_fdu92_get_xml_text_failed, e);
            }
        }

        public string GetXmlText()
        {
            try
            {
                // The decoder from MakeEncoding throws on invalid UTF-8 bytes, so such bytes
                // surface as gohub_fdu92_get_xml_text_failed instead of being replaced.
                return MakeEncoding(CodePages.UNICODE_UTF8).GetString(_edoc.ToBytes(Encoding.UTF8, true, false));
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_fdu92_get_xml_text_failed, e);
            }
        }

        public static Encoding MakeEncoding(int codePage)
        {
            try
            {
                // For UTF-8 this returns an encoding that writes no byte-order mark and throws on
                // invalid bytes; other code pages come from Encoding.GetEncoding, and an unknown
                // one is reported with its number.
                return codePage == CodePages.UNICODE_UTF8 ? new UTF8Encoding(false, true) : Encoding.GetEncoding(codePage);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_invalid_code_page, string.Format("Code page = {0}", codePage), e);
            }
        }

        public byte[] Signature
        {
            get { return _edoc.GetSignature(); }
        }

        /// <summary>
        /// Private, so every instance comes from the static factories and always holds a non-null
        /// id and document.
        /// </summary>
        private Fdu92(string id, IEFdu92 edoc, Fdu92Status status)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            if (edoc == null)
            {
                throw new ArgumentNullException("edoc");
            }
            Id = id;
            _edoc = edoc;
            _status = status;
        }

        /// <summary>
        /// Maps document stage to allowed client status: CheckState needs CheckState, WaitOtherSide
        /// needs Signed, and OneSide needs OneSide; other stages pass unchecked. For example, Load
        /// (which asks for Signed) accepts a WaitOtherSide file but rejects a CheckState one.
        /// </summary>
        private static void CheckStatuses(IEFdu92 edoc, Fdu92Status status)
        {
            switch (edoc.GetStatus())
            {
                case LordaLia.CryptoDoc.Fdu92.Fdu92Status.CheckState:
                    CheckApprovingStage(edoc, status);
                    break;
                case LordaLia.CryptoDoc.Fdu92.Fdu92Status.WaitOtherSide:
                    CheckAgreedStage(edoc, status);
                    break;
                case LordaLia.CryptoDoc.Fdu92.Fdu92Status.OneSide:
                    CheckOneSideStage(edoc, status);
                    break;
            }
        }

        private static void CheckApprovingStage(IEFdu92 edoc, Fdu92Status status)
        {
            // Checked state can only be stored with status=Approving,
            // it cannot be loaded as awaiting cosigning, signed, awaiting sending, etc.
            if (status != Fdu92Status.CheckState)
                ReportStatusMismatch(edoc, status);
        }

        /// <summary>
        /// Always throws an ApplicationException; the public loaders catch it and wrap it in a
        /// ClientException.
        /// </summary>
        private static void ReportStatusMismatch(IEFdu92 edoc, Fdu92Status status)
        {
            throw new ApplicationException(
                string.Format("Invalid FDU92 stage: document at stage {0} cannot be loaded as {1}",
                              edoc.GetStatus(), status));
        }

        private static void CheckAgreedStage(IEFdu92 edoc, Fdu92Status status)
        {
            if (status != Fdu92Status.Signed)
                ReportStatusMismatch(edoc, status);
        }

        private static void CheckOneSideStage(IEFdu92 edoc, Fdu92Status status)
        {
            if (status != Fdu92Status.OneSide)
                ReportStatusMismatch(edoc, status);
        }
    }
}
