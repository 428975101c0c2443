/*
 * Wraps a parsed UzRwcDoc held in _xml together with the identity the server assigns (Id,
 * Revision, Status, Warning) and extra metadata sent alongside it. Static factories read files,
 * text, bytes, streams or XML through XmlParser. They strip helper attributes with XmlCleaner and
 * reach the private constructor through FromXml(XmlElement). Sign stores a signature over the
 * canonical data, and SignerInfo and SignerInfos verify signatures lazily and cache the results.
 * Send and SendReceived serialize the document as UTF-8 without a BOM, query the Connection and
 * copy the response fields back onto the document. Most public operations turn other failures into
 * a ClientException with a code specific to the operation.
 */
namespace LordaLia.Gohub.Client.Core
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.IO;
	using System.Runtime.Remoting;
	using System.Xml;
	using System.Xml.XPath;
	using System.Xml.Schema;
	
    using Asfpd = LordaLia.CryptoLib2.Asfpd.Canonicals2;
    using LordaLia.CryptoLib2;
	using Protocol = LordaLia.Gohub.Protocol;
	using LordaLia.Gohub.Client.Core.PdService;

	public class Document
	{
        /// <summary>
        /// Maps a zero-based wagon index, as checked by EnsureValidWagonIndex, to a verified empty
        /// weight. Send passes this dictionary as it is inside DocumentAdditionalInfo.
        /// </summary>
        private Dictionary<int, int> _WagonVerifiedEmptyWeightDictionary = new Dictionary<int, int>();

        /// <summary>
        /// Id and Revision are filled from the server response by Send or SendReceived. GetXmlData
        /// uses Id to ask the server for data views.
        /// </summary>
        public string Id;
		public int Revision;

        /// <summary>
        /// These four values are sent in DocumentAdditionalInfo by Send. SendReceived forwards only
        /// WarrantType.
        /// </summary>
        private string _MeasureEquipNum;
        private bool? _ForeignNotAccept;
        private string _BusinessUnitNum;
        private int? _WarrantType;

        private string _warning;
        /// <summary>
        /// Holds ASClientWarningText from the last send response. It is set even when the same
        /// response carries an error text, before that error is thrown.
        /// </summary>
        public string Warning
        {
            get { return _warning; }
            internal set { _warning = value; }
        }

		private DocumentStatus _status;
		/// <summary>
		/// Starts as the status given to the constructor, for example LOAD_FROM_FILE from Load, and
		/// is overwritten by each send response.
		/// </summary>
		public DocumentStatus Status
		{
			get { return _status; }
			internal set { _status = value; }
		}

        private string[] _Attachments = new string[0];
        /// <summary>
        /// Never null, because the setter replaces null with an empty array. This lets Send pass it
        /// straight into the request.
        /// </summary>
        public string[] Attachments
        {
            get { return _Attachments; }
            internal set { _Attachments = (value != null) ? value : new string[0]; }
        }

        /// <summary>
        /// Only checks that signature bytes exist, not that they verify. Verification happens in
        /// SignerInfo.
        /// </summary>
        public bool HasSignature
        {
            get { return _xml.Signature != null; }
        }


        public string MeasureEquipNum
        {
            get
            {
                return _MeasureEquipNum;
            }
            set
            {
                _MeasureEquipNum = value;
            }
        }

        public bool? ForeignNotAccept
        {
            get
            {
                return _ForeignNotAccept;
            }
            set
            {
                _ForeignNotAccept = value;
            }
        }

        public string BusinessUnitNum
        {
            get
            {
                return _BusinessUnitNum;
            }
            set
            {
                _BusinessUnitNum = value;
            }
        }

        public int? WarrantType
        {
            get
            {
                return _WarrantType;
            }
            set
            {
                _WarrantType = value;
            }
        }

        public Dictionary<int, int> WagonVerifiedEmptyWeightDictionary
        {
            get
            {
                return _WagonVerifiedEmptyWeightDictionary;
            }
            set
            {
                _WagonVerifiedEmptyWeightDictionary = value;
            }
        }

        /// <summary>
        /// Counts wagons by serializing _xml again and running XPath over the result. Every call
        /// serializes the whole document, so each index check in EnsureValidWagonIndex costs one
        /// full serialization.
        /// </summary>
        private int GetWagonsCount()
        {
            using (var stream = new MemoryStream(_xml.Serialize()))
            using (var reader = XmlReader.Create(stream))
            {
                XPathDocument xPathDoc = new XPathDocument(reader);
                XPathNavigator nav = xPathDoc.CreateNavigator();
                // local-name() makes the match ignore namespaces. Only VAGON elements whose direct
                // parent is OTPR are counted, so a VAGON nested elsewhere is skipped.
                var count = nav.Evaluate("count(//node()[local-name()='VAGON' and local-name(..)='OTPR'])");
                
                // Evaluate returns the XPath number boxed as a double. It must be unboxed to
                // double before the conversion to int, because unboxing it directly as int throws
                // InvalidCastException.
                return (int)(double)count;
            }

        }

        /// <summary>
        /// Valid indexes run from 0 to count-1. For example, with 3 wagons index 3 throws
        /// gohub_incorrect_index_of_wagon, and with no wagons every index throws.
        /// </summary>
        private void EnsureValidWagonIndex(int wagonIndex)
        {
            if (((wagonIndex < 0) || (GetWagonsCount() <= wagonIndex)))
            {
                throw new ClientException(ClientError.Code.gohub_incorrect_index_of_wagon, String.Format("Incorrect index of wagon: '{0}'", wagonIndex));
            }
        }

        /// <summary>
        /// Adds or overwrites the weight for an index that refers to an existing wagon at call
        /// time. The index-check ClientException passes through unchanged, and any other failure
        /// becomes gohub_add_verifiedemptyweight_to_wagon_failed.
        /// </summary>
        public void SetVerifiedEmptyWeightForWagon(int wagonIndex, int verifiedEmptyWeight)
        {
            try
            {
                EnsureValidWagonIndex(wagonIndex);

                _WagonVerifiedEmptyWeightDictionary[wagonIndex] = verifiedEmptyWeight;
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_add_verifiedemptyweight_to_wagon_failed, ex);
            }
        }

        /// <summary>
        /// For a valid index with no stored weight, the dictionary throws KeyNotFoundException.
        /// That is reported as gohub_wagon_has_not_verifiedemptyweight.
        /// </summary>
        public int GetVerifiedEmptyWeightForWagon(int wagonIndex)
        {
            try
            {
                EnsureValidWagonIndex(wagonIndex);

                return _WagonVerifiedEmptyWeightDictionary[wagonIndex];
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_wagon_has_not_verifiedemptyweight, ex);
            }
        }

        private SignerInfo _SignerInfo;
		/// <summary>
		/// Verifies the single signature in _xml.Signature on first access and caches the result;
		/// Sign clears it when it sets a new signature.
		/// </summary>
		public SignerInfo SignerInfo
		{
			get
			{
                if (_xml.Signature == null)
                {
                    throw new ClientException(ClientError.Code.gohub_document_has_not_signature);
                }

				try
				{
					// A failed verification leaves the cache null, so the next access verifies
					// again instead of returning a stale result.
					if (_SignerInfo == null)
					{
						var data = _xml.CanonicalData;
						// Verification runs against the same canonical bytes that Sign signs. A
						// null result counts as a failed verification.
						_SignerInfo = SignerManager.Instance.VerifySignature(data, _xml.Signature);
						if (_SignerInfo == null)
						{
							throw new ClientException(ClientError.Code.gohub_document_signature_verification_failed);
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
					throw new ClientException(ClientError.Code.gohub_document_signature_verification_failed, e);
				}
			}
		}

		private List<SignerInfo> _SignerInfos;
		/// <summary>
		/// Verifies each entry of _xml.SignedData separately, passing its data, signature and
		/// change kind (mapped by Convert) to VerifyData. It still requires _xml.Signature to be
		/// set, even though the entries come from SignedData.
		/// </summary>
		public List<SignerInfo> SignerInfos
		{
			get
			{
                if (_xml.Signature == null)
                {
                    throw new ClientException(ClientError.Code.gohub_document_has_not_signature);
                }

				try
				{
					// An empty cached list counts as not cached, so it is rebuilt on the next
					// access.
					if (_SignerInfos == null || _SignerInfos.Count == 0)
					{
						var canonication = _xml.CanonicalData;


						var signInfos = new List<SignerInfo>();

                        foreach (var signature in _xml.SignedData)
						{
							try
							{
                                // One entry per signed item, in SignedData order. A failure on one
                                // item does not stop the others from being checked.
                                signInfos.Add(
                                    SignerManager.Instance.VerifyData(signature.data, signature.signature, 
                                        Convert(signature.change_kind), null)
                                    );
							}
							catch (Exception /*ignored*/)
							{
								// Also reached when Convert throws on an unknown change kind. Such
								// an entry becomes an INVALID SignerInfo with a fixed message
								// instead of failing the whole list.
								signInfos.Add(new SignerInfo(
                                    new LordaLia.CryptoLib2.SignerInfo(),
									UzRwcDocStatus.INVALID,
									"Невірний підпис"));
							}
						}

						_SignerInfos = signInfos;
						// Reached only when SignedData yields no entries. An empty result is
						// reported as a verification failure.
						if (_SignerInfos == null || _SignerInfos.Count == 0)
						{
							throw new ClientException(ClientError.Code.gohub_document_signature_verification_failed);
						}
					}
					return _SignerInfos;
				}
				catch (ClientException)
				{
					throw;
				}
				catch (Exception e)
				{
					throw new ClientException(ClientError.Code.gohub_document_signature_verification_failed, e);
				}
			}
		}

        /// <summary>
        /// Maps each listed change kind to the status value of the same name. Any other value
        /// throws ApplicationException, which SignerInfos catches per entry.
        /// </summary>
        private UzRwcDocStatus Convert(Asfpd::UzRwcDocChangeKind status)
        {
            switch (status)
            {
                case Asfpd::UzRwcDocChangeKind.ARCHIVE:
                    return UzRwcDocStatus.ARCHIVE;
                case Asfpd::UzRwcDocChangeKind.CLOSED:
                    return UzRwcDocStatus.CLOSED;
                case Asfpd::UzRwcDocChangeKind.COPY_OF_PAPER:
                    return UzRwcDocStatus.COPY_OF_PAPER;
                case Asfpd::UzRwcDocChangeKind.DELETED:
                    return UzRwcDocStatus.DELETED;
                case Asfpd::UzRwcDocChangeKind.DRAFT:
                    return UzRwcDocStatus.DRAFT;
                case Asfpd::UzRwcDocChangeKind.ELECTRONIC:
                    return UzRwcDocStatus.ELECTRONIC;
                case Asfpd::UzRwcDocChangeKind.ERROR:
                    return UzRwcDocStatus.ERROR;
                case Asfpd::UzRwcDocChangeKind.PAPER:
                    return UzRwcDocStatus.PAPER;
                case Asfpd::UzRwcDocChangeKind.PROCESSING:
                    return UzRwcDocStatus.PROCESSING;
                case Asfpd::UzRwcDocChangeKind.SENT:
                    return UzRwcDocStatus.SENT;
                default:
                    throw new ApplicationException(String.Format("Unknown operation: {0}", status));
            }
        }
		public void Sign(Connection connection)
		{
			try
            {
                // Replaces any existing signature with one over the current canonical data, so
                // edits made after signing need a new Sign call.
                _xml.Signature = SignerManager.Instance.SignData(ToCanonical());
                // Clearing the cache forces the next SignerInfo access to verify the new signature
                // instead of returning the previous signer.
                _SignerInfo = null;
            }
			catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_could_not_be_signed, e);
			}
		}

		/// <summary>
		/// Steps run in order: state check, then signer name, then UTF-8 serialization, then the
		/// query. Getting the signer name verifies a present signature, so a bad signature stops
		/// the send before anything is transmitted.
		/// </summary>
		public void Send(Connection connection)
		{
			try
			{
                CheckStateForSend();

                String signerName = ExtractSignerName();

                byte[] sendContent = Serialize(MakeEncoding(CodePages.UNICODE_UTF8));

				Object response = connection.Query(new Protocol.SendDocumentRequest(sendContent, signerName, Attachments)
                    { 
                        AdInfo = new Protocol.DocumentAdditionalInfo()
                        {
                            MeasureEquipNum = this.MeasureEquipNum,
                            WagonVerifiedEmptyWeightDictionary = this.WagonVerifiedEmptyWeightDictionary,
                            BusinessUnitNum = this.BusinessUnitNum,
                            ForeignNotAccept = this.ForeignNotAccept,
                            WarrantType = this.WarrantType
                        }
                    });
                // A null response becomes a RemotingException, which the general catch below wraps
                // as gohub_document_sending_failed.
                if (response == null)
                {
                    throw new RemotingException("Exchange failed");
                }

				// A direct cast, so a response of another type throws InvalidCastException and is
				// wrapped as gohub_document_sending_failed.
				Protocol.SendDocumentResponse sendResponse = (Protocol.SendDocumentResponse)response;
                if (sendResponse != null)
                {
                    // Response fields are copied before the error text is checked. Id, Revision,
                    // Status and Warning therefore reflect the server's answer even when Send then
                    // throws ASClientException.
                    Revision = sendResponse.Revision;
                    Id = sendResponse.Id;
					Status = sendResponse.Status;
					Warning = sendResponse.ASClientWarningText;

                    if (sendResponse.ASClientErrorText != null)
						throw new ASClientException(ClientError.Code.gohub_document_sending_failed, sendResponse.ASClientErrorText);
				}
			}
			catch (ASClientException)
			{
				throw;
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

		/// <summary>
		/// Returns null for an unsigned document. Otherwise it prefers SignerInfo.Name and falls
		/// back to the trimmed FullName when Name is null or empty. For example, Name "" with
		/// FullName " A B " gives "A B", while a non-empty Name is returned untrimmed.
		/// </summary>
		private String ExtractSignerName()
		{
			String signerName1 = null;
			if (HasSignature)
			{
				SignerInfo signInfo = this.SignerInfo;
				String name = signInfo.FullName;

				if (name != null)
					name = name.Trim();

				signerName1 = String.IsNullOrEmpty(signInfo.Name) ? name : signInfo.Name;
			}

			return signerName1;
		}

        /// <summary>
        /// Only documents in the ELECTRONIC state may be sent. Every other state, DRAFT included,
        /// throws gohub_invalid_operation with the state in the message.
        /// </summary>
        private void CheckStateForSend()
        {
            switch (_xml.State)
            {
                case Asfpd::UzRwcDocChangeKind.ELECTRONIC:
                    break;
                default:
                    throw new ClientException(ClientError.Code.gohub_invalid_operation, String.Format("It is impossible to send document in the state '{0}'", _xml.State));
            }
        }

		/// <summary>
		/// Sends a document already in the SENT state back to the server under docId. The receiver
		/// name is SignerInfo.Name with no trimming or FullName fallback, and only WarrantType is
		/// passed as additional info.
		/// </summary>
		public void SendReceived(Connection connection, String docId)
		{
			try
			{
                switch (_xml.State)
                {
                    case Asfpd::UzRwcDocChangeKind.SENT:
                        break;
                    default:
                        throw new ClientException(ClientError.Code.gohub_invalid_operation, String.Format("It is impossible to send document in the state '{0}'", _xml.State));
                }

                var content = Serialize(MakeEncoding(CodePages.UNICODE_UTF8));

                var request = new Protocol.SendArrivedDocumentRequest
                    {
                        DocId = docId,
                        Bytes = content,
                        ReceiverName = (this.HasSignature ? this.SignerInfo.Name : null),
                        AdInfo = new Protocol.ArrivedDocumentAdditionalInfo()
                        {
                            WarrantType = this.WarrantType
                        }
                    };

                Object response = connection.Query(request);
                if (response == null)
                {
                    throw new RemotingException("Exchange failed");
                }

                // Unlike Send there is no null check after the cast. As in Send, the response
                // fields are stored before an error text is thrown.
                Protocol.SendDocumentResponse sendResponse = (Protocol.SendDocumentResponse)response;
                Revision = sendResponse.Revision;
                Id = sendResponse.Id;
                Status = sendResponse.Status;
                Warning = sendResponse.ASClientWarningText;

                if (sendResponse.ASClientErrorText != null)
                    throw new ASClientException(ClientError.Code.gohub_document_sending_failed, sendResponse.ASClientErrorText);
			}
			catch (ASClientException)
			{
				throw;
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

		public static Document Load(String path, bool validate)
		{
			try
			{
                // When validate is true, the schema check happens while the file is read. FromXml
                // is then called with validation off, so the document is validated once.
                var xml = Asfpd::XmlParser.Load<XmlDocument>(path, validate ? Schemas.Collection : null);
                return FromXml(xml, DocumentStatus.LOAD_FROM_FILE, false, null);
            }
			catch (Exception e)
			{
				// Any failure, including one already wrapped by FromXml, is reported as
				// gohub_document_loading_failed with the path in the message.
				throw new ClientException(ClientError.Code.gohub_document_loading_failed, String.Format("Loading path = {0}", path), e);
			}
		}

		public static Document Load(String path, ValidationEventHandler handler)
		{
			try
			{
                // A handler turns on validation against Schemas.Collection and receives its
                // events. A null handler loads without schema checking.
                var xml = Asfpd::XmlParser.Load<XmlDocument>(path, handler != null ? Schemas.Collection : null, handler);
                return FromXml(xml, DocumentStatus.LOAD_FROM_FILE, false, null);
            }
			catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_loading_failed, String.Format("Loading path = {0}", path), e);
			}
		}

        // Получает документ из XmlElement
        public static Document FromXml(XmlElement xmlElement, DocumentStatus status, bool validate, Connection conn)
        {
            try
            {
                // Удаляем вспомогательные атрибуты
                XmlCleaner.CleanXml(xmlElement);

				// Only this overload validates at parse time when asked to. The other factories
				// validate while reading and then pass false here.
				var xml = Asfpd::XmlParser.Parse<Asfpd::UzRwcDoc>(xmlElement.OuterXml, validate ? Schemas.Collection : null);

                // conn is kept for GetXmlData, which needs it for any epdVersion other than 17.
                return new Document(xml, status, conn);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        // Получает документ из XmlDocument
		public static Document FromXml(XmlDocument xmlDocument, DocumentStatus status, bool validate, Connection conn)
		{
            try
            {
                // A ClientException from the element overload is caught here and wrapped again
                // under the same code.
                return Document.FromXml(xmlDocument.DocumentElement, status, validate, conn);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
		}

        // Создает документ из текста
        public static Document FromXmlText(string xmlText, DocumentStatus status, bool validate)
        {
            try
            {
                var xml = Asfpd::XmlParser.Parse<XmlDocument>(xmlText, validate ? Schemas.Collection : null);
                return FromXml(xml, status, false, null);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
            }
        }

        // Создает документ из массива байтов
		public static Document Deserialize(Byte[] content, DocumentStatus status, bool validate, Connection conn)
		{
			try
			{
                // The connection is passed through so that data views can later be fetched from
                // the server. The Stream and TextReader overloads below work the same way.
                var xml = Asfpd::XmlParser.Deserialize<XmlDocument>(content, validate ? Schemas.Collection : null);
                return FromXml(xml, status, false, conn);
			}
			catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
			}
		}

        // Создает документ из потока
		public static Document Deserialize(System.IO.Stream input, DocumentStatus status, bool validate, Connection conn)
		{
			try
			{
                var xml = Asfpd::XmlParser.Deserialize<XmlDocument>(input, validate ? Schemas.Collection : null);
                return FromXml(xml, status, false, conn);
			}
			catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
			}
		}

        // Создает документ из TextReader
		public static Document Deserialize(TextReader textReader, DocumentStatus status, bool validate, Connection conn)
		{
			try
			{
                var xml = Asfpd::XmlParser.Deserialize<XmlDocument>(textReader, validate ? Schemas.Collection : null);
                return FromXml(xml, status, false, conn);
			}
			catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_creation_failed, e);
			}
		}

        // Сохраняет документ в XmlDocument
		public XmlDocument ToXml()
		{
			try
			{
                var xml = Asfpd::XmlParser.ToXml(_xml);
                return xml;
			}
            catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
			}
		}

        // Сохраняет данные документа в XmlDocument
        public XmlDocument DataToXml(int epdVersion)
        {
            try
            {
                // Converts the data view chosen by epdVersion, not the main document, into an
                // XmlDocument.
                var xml = Asfpd::XmlParser.ToXml(GetXmlData(epdVersion));
                return xml;
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

		public String GetXmlText()
		{
			try
			{
                return Asfpd::XmlParser.ToString(_xml, false);
			}
            catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
			}
		}

        public String GetDataXmlText(int epdVersion)
        {
            try
            {
                // GetXmlData returns null when epdVersion is 17 and SetXmlData was never called,
                // or when the document has no connection. In that case this method returns null.
                var xml = GetXmlData(epdVersion);
                if (xml == null)
                    return null;
                return Asfpd::XmlParser.ToString(xml, false);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }


        // Сохраняет документ в файл
        public void Save(String path, Encoding encoding)
        {
            try
            {
                Asfpd::XmlParser.Save(_xml, path, encoding);
            }
            catch (Exception e)
            {
                // The encoding's name and code page go into the message along with the path, to
                // identify which save failed.
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, String.Format("Saving path = {0} encoding = {1} codepage = {2}", path, encoding.HeaderName, encoding.CodePage), e);
            }
        }

        // Сохраняет данные документа в файл
        public void SaveData(String path, Encoding encoding, int epdVersion)
        {
            try
            {
                Asfpd::XmlParser.Save(GetXmlData(epdVersion), path, encoding);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, String.Format("Saving path = {0} encoding = {1} codepage = {2}", path, encoding.HeaderName, encoding.CodePage), e);
            }
        }

        // Сериализует документ в массив байтов
        public byte[] Serialize(Encoding encoding)
        {
            try
            {
                // Send calls this with MakeEncoding(CodePages.UNICODE_UTF8), so the bytes it
                // transmits carry no BOM.
                return Asfpd::XmlParser.Serialize(_xml, encoding);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Сериализует документ в поток
        public void Serialize(System.IO.Stream output, Encoding encoding)
        {
            try
            {
                Asfpd::XmlParser.Serialize(_xml, output, encoding);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Сериализует документ в TextWriter
        public void Serialize(TextWriter textWriter, bool addXmlHeader)
		{
			try
			{
                Asfpd::XmlParser.Serialize(_xml, textWriter, addXmlHeader);
			}
            catch (Exception e)
			{
				throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
			}
		}

        // Сериализует документ в XmlWriter
        public void Serialize(XmlWriter xmlWriter)
        {
            try
            {
                Asfpd::XmlParser.Serialize(_xml, xmlWriter);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Сериализует данные документа в массив байтов
        public byte[] SerializeData(Encoding encoding, int epdVersion)
        {
            try
            {
                // Like the other data methods, this serializes the view chosen by epdVersion
                // rather than _xml.
                return Asfpd::XmlParser.Serialize(GetXmlData(epdVersion), encoding);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Сериализует данные документа в поток
        public void SerializeData(System.IO.Stream output, Encoding encoding, int epdVersion)
        {
            try
            {
                Asfpd::XmlParser.Serialize(GetXmlData(epdVersion), output, encoding);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Сериализует данные документа в TextWriter
        public void SerializeData(TextWriter textWriter, bool addXmlHeader, int epdVersion)
        {
            try
            {
                Asfpd::XmlParser.Serialize(GetXmlData(epdVersion), textWriter, addXmlHeader);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Сериализует данные документа в XmlWriter
        public void SerializeData(XmlWriter xmlWriter, int epdVersion)
        {
            try
            {
                Asfpd::XmlParser.Serialize(GetXmlData(epdVersion), xmlWriter);
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_document_saving_failed, e);
            }
        }

        // Возвращает кодировку по номеру кодовой страницы
        public static Encoding MakeEncoding(int codePage)
        {
            Encoding encoding;
            try
            {
                switch (codePage)
                {
                    // UTF-8 gets its own instance. Passing true as the second argument makes
                    // encoding throw on invalid data instead of silently substituting characters.
                    case CodePages.UNICODE_UTF8:

                        // В .NET существует проблема с кодировкой UTF-8.
                        // Suppress a byte order mark (BOM) from the result of the UTF8Encoding::GetBytes and Encoding::Convert methods, 
                        // as well as the Encoding::Preamble property.  
                        encoding = new UTF8Encoding(false, true);
                        break;
                    default:
                        // Every other code page goes through Encoding.GetEncoding. A number the
                        // platform does not support throws and is reported as
                        // gohub_invalid_code_page together with that number.
                        encoding = System.Text.Encoding.GetEncoding(codePage);
                        break;
                }
            }
            catch (Exception e)
            {
                throw new ClientException(ClientError.Code.gohub_invalid_code_page, String.Format("Code page = {0}", codePage), e);
            }
            return encoding;
        }

        /// <summary>
        /// Raw signature bytes taken from _xml, or null when the document is unsigned.
        /// </summary>
        public byte[] Signature
        {
            get
            {
                return _xml.Signature;
            }
        }

        /// <summary>
        /// The parsed document that reading, serialization and signing all work on. It is set once
        /// by the constructor and is never null.
        /// </summary>
        private Asfpd::UzRwcDoc _xml;

        // Данные ED3062-вьюхи
        private Asfpd::UzRwcDoc _xmlData;

		/// <summary>
		/// May be null. Then GetXmlData returns null for every epdVersion other than 17.
		/// </summary>
		private Connection _conn;

        private Document(Asfpd::UzRwcDoc xml, DocumentStatus status, Connection conn)
		{
            if (xml == null)
                throw new ArgumentNullException("xml");
            _xml = xml;
            _conn = conn;

            // Assigned through the property, so a null result from DocumentInfo becomes an empty
            // array.
            Attachments = DocumentInfo.DocumentAttachments(_xml);

            _status = status;
		}

		/// <summary>
		/// The byte form that Sign signs and SignerInfo verifies against, so both use the same
		/// canonicalization.
		/// </summary>
		private byte[] ToCanonical()
		{
            return _xml.CanonicalData;
		}

        /// <summary>
        /// Version 17 is served from _xmlData without contacting the server, and is null if
        /// SetXmlData was never called. Any other version is fetched by Id on each call and is not
        /// cached.
        /// </summary>
        private Asfpd::UzRwcDoc GetXmlData(int epdVersion)
        {
            // Если данные уже есть - возвращаем их
            if (epdVersion == 17)
                return _xmlData;

            if (_conn == null)
                return null;

            var content = _conn.QueryDocumentData(Id, epdVersion);
            return GetXml(content);
        }

        /// <summary>
        /// Replaces the stored data served for epdVersion 17. Parse errors propagate unwrapped.
        /// </summary>
        public void SetXmlData(byte[] content)
        {
            _xmlData = GetXml(content);
        }

        /// <summary>
        /// Parses without a schema, removes helper attributes, then re-parses the cleaned OuterXml
        /// into UzRwcDoc. This is the same cleanup as FromXml, but without wrapping exceptions.
        /// </summary>
        private Asfpd::UzRwcDoc GetXml(byte[] content)
        {
            XmlDocument dataXml = Asfpd::XmlParser.Deserialize<XmlDocument>(content, (XmlSchemaSet)null);
            XmlElement element = dataXml.DocumentElement;
            // Удаляем вспомогательные атрибуты
            XmlCleaner.CleanXml(element);

            var dataDoc = Asfpd::XmlParser.Parse<Asfpd::UzRwcDoc>(element.OuterXml, (XmlSchemaSet)null);
            return dataDoc;
        }

        public void ToOTPR(string path)
        {
            // File.WriteAllBytes overwrites an existing file. Failures are not turned into
            // ClientException.
            File.WriteAllBytes(path, _xml.ToOTPR().Serialize(Encoding.UTF8));
        }

        public string ToOTPRString()
        {
            // Serializes to UTF-8 and decodes the same bytes back with UTF-8 to return the text.
            return Encoding.UTF8.GetString(_xml.ToOTPR().Serialize(Encoding.UTF8));
        }

	}
}
