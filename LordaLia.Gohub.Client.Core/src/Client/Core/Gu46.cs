/*
 * Wraps a Gu46 document (EGu46Base) with a client-side id, revision and status, and drives it
 * through loading, signing and sending. All format work is delegated to EGu46Helper:
 * deserializing, serializing, building canonical data and reading the document's state. File and
 * XML-text loads check that state against the requested client status. Sign stores the second
 * payer's code and name, signs the canonical data and sets Signed, and Send then posts the UTF-8
 * bytes over a Connection and adopts the server's Id, Revision and Status. Signature verification
 * falls back to an older canonical form for EGu46 documents, and its result is cached on the
 * instance.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using LordaLia.Gohub.Protocol;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.CryptoLib2;

namespace LordaLia.Gohub.Client.Core
{
    public class Gu46
    {
        /// <summary>
        /// Required non-null by the constructor; Send overwrites it with the server's id.
        /// </summary>
        public string Id;
        public ulong Revision;

        private Gu46Status _status;

        /// <summary>
        /// Cached verification result; null until SignerInfo succeeds, and cleared by Sign.
        /// </summary>
        private SignerInfo _SignerInfo;
        /// <summary>
        /// Filled from the second payer element during Sign and sent with Send; they stay null when
        /// that element or its attributes are missing.
        /// </summary>
        private string _code;
        private string _name;

        /// <summary>
        /// Can be any EGu46Base; only the EGu46 subtype gets the old-canonical fallback in
        /// SignerInfo.
        /// </summary>
        private EGu46Base _edoc;

        public Gu46Status Status
        {
            get { return _status; }
            internal set { _status = value; }
        }

        /// <summary>
        /// Builds the object without validation, stage check or exception wrapping.
        /// </summary>
        public static Gu46 Deserialize(string id, byte[] bytes, Gu46Status status)
        {
            return new Gu46(id, EGu46Helper.GeneralDeserialize(bytes), status);
        }

        public bool HasSignature
        {
            get { return _edoc.GetSignature() != null; }
        }

        public SignerInfo SignerInfo
        {
            get
            {
                if (_edoc.GetSignature() == null)
                {
                    throw new ClientException(ClientError.Code.gohub_gu46_has_no_signature);
                }
                try
                {
                    // Verification runs at most twice, first against the current canonical data
                    // and then against a fallback form, and a success is cached.
                    if (_SignerInfo == null)
                    {
                        byte[] canonical = ToCanonical();
                        // The first attempt's exception is kept, not thrown, so the fallback
                        // attempt can still run.
                        ClientException exception = null;
                        try
                        {
                            _SignerInfo = SignerManager.Instance.VerifySignature(canonical, _edoc.GetSignature());
                        }
                        catch (Exception e)
                        {
                            exception = new ClientException(ClientError.Code.gohub_gu46_signature_verification_failed, e);
                        }
                        // This branch is reached either when verification returned null or when it
                        // threw.
                        if (_SignerInfo == null)
                        {
                            // For documents that are not EGu46, canonical is unchanged, so the
                            // second attempt repeats the first with the same bytes.
                            if (_edoc is EGu46)
                            {
                                // generate old canonical data
                                canonical = ToOldCanonical();
                            }
                            ClientException old_exception = null;
                            try
                            {
                                // For example, a signature made over the old canonical form fails
                                // the first attempt and succeeds here; the result is cached and
                                // the first exception is discarded.
                                _SignerInfo = SignerManager.Instance.VerifySignature(canonical, _edoc.GetSignature());
                            }
                            catch (Exception e)
                            {
                                old_exception = new ClientException(ClientError.Code.gohub_gu46_signature_verification_failed, e);
                            }
                            if (_SignerInfo == null)
                            {
                                // When both attempts fail, the first exception is preferred, then
                                // the second, then a bare verification-failed code.
                                if (exception != null){ throw exception; }
                                if (old_exception != null){ throw old_exception; }
                                throw new ClientException(ClientError.Code.gohub_gu46_signature_verification_failed);
                            }
                        }
                    }
                    return _SignerInfo;
                }
                catch (ClientException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new ClientException(ClientError.Code.gohub_gu46_signature_verification_failed,e);
                }
            }
        }

        public void Save(string path, Encoding encoding)
        {
            try
            {
                // The serialization flags match those used by Serialize and GetXmlText, so saved
                // files hold the same bytes Serialize returns.
                File.WriteAllBytes(path, EGu46Helper.Serialize(_edoc, encoding, true, false));
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_gu46_saving_failed, string.Format("Saving path = {0} encoding = {1} codepage = {2}", path, encoding.HeaderName, encoding.CodePage), e);
            }
        }

        public static Encoding MakeEncoding(int codePage)
        {
            try
            {
                // UTF-8 without a byte-order mark and with strict decoding; any other code page
                // goes through Encoding.GetEncoding, and a failure is reported with the code page
                // number.
                return codePage == CodePages.UNICODE_UTF8 ? new UTF8Encoding(false, true) : Encoding.GetEncoding(codePage);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_invalid_code_page, string.Format("Code page = {0}", codePage), e);
            }
        }

        public byte[] Signature
        {
            // Null when unsigned, which is the test HasSignature uses.
            get { return _edoc.GetSignature(); }
        }

        public byte[] Serialize(Encoding encoding)
        {
            try
            {
                return EGu46Helper.Serialize(_edoc, encoding, true, false);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_gu46_saving_failed, e);
            }
        }

        
        public void Sign(Connection connection)
        {
            try
            {
                var data = ToXml();

                // Index 1 is the second payer element in document order; it is re-parsed on its
                // own below to read its code and name attributes.
                var node_list = data.GetElementsByTagName("payer");

                if (node_list.Count > 1)
                {
                    string XML_up = node_list[1].OuterXml;
                    XmlDocument upXml = new XmlDocument();
                    upXml.LoadXml(XML_up);
                    XmlNode upNode = upXml.DocumentElement;

                    if (upNode != null)
                    {
                        XmlAttribute code = upNode.Attributes["code"];
                        if(code != null)
                        {
                            _code = code.Value;
                        }
                        XmlAttribute name = upNode.Attributes["name"];
                        if(name != null)
                        {
                            _name = name.Value;
                        }
                    }
                }
                // The stage check runs after the payer values are captured, so a rejected Sign can
                // still have changed _code and _name.
                CheckStateForSign();
                // The same canonical form that SignerInfo tries first is signed here.
                _edoc.SetSignature(SignerManager.Instance.SignData(ToCanonical()));
                // Dropping the cached signer makes the next SignerInfo access verify the new
                // signature.
                _SignerInfo = null;
                _status = Gu46Status.Signed;

            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_could_not_be_signed, e);
            }

        }

        public void Send(Connection connection)
        {
            try
            {
                // Status is checked before any signature work, so an unsigned object fails without
                // a network call.
                CheckStateForSend();
                string signerName = ExtractSignerName();

                byte[] content = Serialize(Document.MakeEncoding(CodePages.UNICODE_UTF8));

                var request = new SendGu46Request(
                    Id, content, signerName,
                    _code, _name);
                // A null answer raises a RemotingException, and a wrong answer type fails the
                // cast; the catch below wraps both as gohub_document_sending_failed.
                object answer = connection.Query(request);
                if (answer == null)
                {
                    throw new System.Runtime.Remoting.RemotingException("Exchange failed");
                }
                SendGu46Response response = (SendGu46Response) answer;
                // Server values replace the local Revision, Id and Status only after a successful
                // exchange.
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
            // Null for an unsigned document; otherwise the trimmed FullName is used, with Name as
            // the fallback when it is null or blank.
            string signerName = null;
            if (HasSignature)
            {
                SignerInfo signerInfo = this.SignerInfo;
                var fullName = signerInfo.FullName;
                if (fullName != null)
                {
                    fullName = fullName.Trim();
                }

                signerName = string.IsNullOrEmpty(fullName) ? signerInfo.Name : fullName;
            }
            return signerName;
        }

        private void CheckStateForSend()
        {
            // Only client status Signed can be sent.
            if (_status != Gu46Status.Signed)
            {
                throw new ClientException(ClientError.Code.gohub_invalid_operation,
                                          string.Format("It is impossible to send Gu46 in the state '{0}'", _status));
            }
        }

        private void CheckStateForSign()
        {
            // Only the Cosigning state may be signed; any other state is rejected and named in the
            // message.
            EGu46Helper.State state = EGu46Helper.GetState(_edoc);
            if(state != EGu46Helper.State.Cosigning)
            {
                throw new ClientException(ClientError.Code.gohub_invalid_operation,
                                          string.Format("It is impossible to sign gu46 at the stage '{0}'",
                                                        state));
            }
        }

        /// <summary>
        /// Loads a file as client status Signed, with optional schema validation; every failure is
        /// wrapped as gohub_document_loading_failed with the path.
        /// </summary>
        public static Gu46 Load(string id, string path, bool validate)
        {
            try
            {
                Gu46 eDoc = LoadGu46FromFile(id, path, Gu46Status.Signed, validate);
                CheckStatuses(eDoc._edoc, Gu46Status.Signed);
                return eDoc;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_loading_failed, string.Format("Loading path = {0}", path), e);
            }
        }

        /// <summary>
        /// Validation runs only when handler is non-null, which also selects the Gu46 schema
        /// collection.
        /// </summary>
        public static Gu46 Load(string id, string path, ValidationEventHandler handler)
        {
            try
            {
                Gu46 eDoc = LoadGu46FromFile(id, path, Gu46Status.Signed, handler);
                CheckStatuses(eDoc._edoc, Gu46Status.Signed);
                return eDoc;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_loading_failed, string.Format("Loading path = {0}", path), e);
            }
        }

        private static Gu46 LoadGu46FromFile(string id, string path, Gu46Status status, ValidationEventHandler handler)
        {
            return new Gu46(id, EGu46Helper.GeneralDeserialize(File.ReadAllBytes(path), handler != null ? Schemas.Gu46Collection : null, handler), status);
        }

        private static Gu46 LoadGu46FromFile(string id, string path, Gu46Status status, bool validate)
        {
            return new Gu46(id, EGu46Helper.GeneralDeserialize(File.ReadAllBytes(path), validate ? Schemas.Gu46Collection : null), status);
        }

        public static Gu46 FromXmlText(string id, string xmlText, Gu46Status status, bool validate)
        {
            try
            {
                using (StringReader stringReader = new StringReader(xmlText))
                {
                    // The text is decoded by Deserialize(TextReader), and the state check below
                    // compares the document's state with the caller's status.
                    Gu46 gu46 = Deserialize(id, stringReader, status,validate);
                    CheckStatuses(gu46._edoc, status);
                    return gu46;
                }
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        /// <summary>
        /// No state check is made, so the caller's status is taken as given.
        /// </summary>
        public static Gu46 Deserialize(string id, byte[] content, Gu46Status status, bool validate)
        {
            try
            {
                return new Gu46(id, EGu46Helper.GeneralDeserialize(content), status);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        public static Gu46 Deserialize(string id, Stream input, Gu46Status status, bool validate)
        {
            try
            {
                // The stream is read fully from its current position and is not disposed here.
                byte[] content = ReadFully(input);
                return new Gu46(id, EGu46Helper.GeneralDeserialize(content), status);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        private static byte[] ReadFully(Stream input)
        {
            // Reads in 16 KiB chunks until Read returns 0.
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

        public static Gu46 Deserialize(string id, TextReader textReader, Gu46Status status, bool validate)
        {
            try
            {
                // The text is encoded with the encoding its XML declaration names, or UTF-8.
                string text = textReader.ReadToEnd();
                // The same declaration lookup as Fdu92 is reused: the declared encoding if
                // present, otherwise UTF-8.
                byte[] content = Fdu92.GetDeclaredEncoding(text).GetBytes(text);
                // Calls the three-argument byte overload, whose errors are then wrapped by this
                // method's catch.
                return Deserialize(id, content, status);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        /// <summary>
        /// Private, so every instance comes from the static factories and holds a non-null id and
        /// document.
        /// </summary>
        private Gu46(string id, EGu46Base edoc, Gu46Status status)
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
        /// Maps helper state to allowed client status: Approving needs Approving, Cosigning needs
        /// Signed, and AfterSign needs AfterSign; other states pass unchecked. For example, a
        /// Cosigning file loaded through Load (which asks for Signed) is accepted.
        /// </summary>
        private static void CheckStatuses(EGu46Base edoc, Gu46Status status)
        {
            switch (EGu46Helper.GetState(edoc))
            {
                case EGu46Helper.State.Approving:
                    CheckApprovingStage(edoc,status);
                    break;
                case EGu46Helper.State.Cosigning:
                    CheckAgreedStage(edoc, status);
                    break;
                case EGu46Helper.State.AfterSign:
                    CheckOneSideStage(edoc, status);
                    break;
            }
        }

        private static void CheckApprovingStage(EGu46Base edoc, Gu46Status status)
        {
            // Checked state can only be stored with status=Approving,
            // it cannot be loaded as awaiting cosigning, signed, awaiting sending, etc.
            if (status != Gu46Status.Approving)
                ReportStatusMismatch(edoc, status);
        }

        /// <summary>
        /// Always throws an ApplicationException, which the public loaders wrap in a
        /// ClientException.
        /// </summary>
        private static void ReportStatusMismatch(EGu46Base edoc, Gu46Status status)
        {
            throw new ApplicationException(
                string.Format("Invalid GU46 stage: document at stage {0} cannot be loaded as {1}",
                              EGu46Helper.GetState(edoc), status));
        }

        private static void CheckAgreedStage(EGu46Base edoc, Gu46Status status)
        {
            if (status != Gu46Status.Signed)
                ReportStatusMismatch(edoc, status);
        }

        private static void CheckOneSideStage(EGu46Base edoc, Gu46Status status)
        {
            if (status != Gu46Status.AfterSign)
                ReportStatusMismatch(edoc, status);
        }

        private byte[] ToCanonical()
        {
            return EGu46Helper.GetCanonicalData(_edoc);
        }

        private byte[] ToOldCanonical()
        {
            // Gets null when the document is not EGu46, but SignerInfo calls this only after an
            // is-check.
            return EGu46Helper.EmulateOldCanonicalData(_edoc as EGu46);
        }


        public XmlDocument ToXml()
        {
            try
            {
                // Each call parses a new XmlDocument from freshly serialized bytes, so changes to
                // it never reach _edoc.
                XmlDocument document = new XmlDocument();
                using (MemoryStream mem = new MemoryStream(EGu46Helper.Serialize(_edoc)))
                {
                    document.Load(mem);
                }

                return document;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_gu46_to_xml_failed, e);
            }
        }

        public string GetXmlText()
        {
            try
            {
                // The strict UTF-8 decoder makes invalid bytes fail as
                // gohub_gu46_get_xml_text_failed instead of being replaced.
                return MakeEncoding(CodePages.UNICODE_UTF8).GetString(EGu46Helper.Serialize(_edoc, Encoding.UTF8, true, false));
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_gu46_get_xml_text_failed, e);
            }
        }
    }
}
