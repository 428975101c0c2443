using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using CryptoLib2.Asfpd.Canonicals;
using LordaLia.Gohub;
using LordaLia.CryptoDoc.Gu27;
using LordaLia.CryptoDoc.Fdu92;
using LordaLia.CryptoDoc.Gu46;
using LordaLia.CryptoDoc.Gu45;
using LordaLia.CryptoLib2;

namespace LordaLia.Gohub.Client.Core
{
	/// <summary>
	/// Описує контейнер інтерактивного документу, що відповідає документу Gu45.
	/// </summary>
	public class Gu45
	{	
        public string Id;
		public UInt64 Revision;
        // SignerInfo може бути заповененим після перевірки цифрового підпису.
        private SignerInfo _SignerInfo = null;
        /// <summary>
        /// The document is set once in the constructor and never null afterwards, so members may
        /// use it without a null check.
        /// </summary>
        private LordaLia.CryptoDoc.Gu45.EGu45 _edoc;
		private Gu45Status _status;

        /// <summary>
        /// The setter is internal, so only this library can change the status after
        /// deserialization.
        /// </summary>
        public Gu45Status Status { get { return _status; } internal set { _status = value; } }
		/// <summary>
		/// Відтворює об'єкт <see cref="Gu45"/> з серіалізованого потоку формату Fdu92.8.
		/// </summary>
		/// <param name="bytes">Серіалізований вигляд документа Gu45.</param>
		/// <returns>Новий екземпляр класу <see cref="Gu45"/>.</returns>
        public static Gu45 Deserialize(byte[] bytes, Gu45Status status)
        {
            return new Gu45(EGu45Helper.Deserialize(bytes), status);
        }
        /// <summary>
        /// Перевірка наявності електронного підпису в документі
        /// </summary>
        public bool HasSignature
        {
            get { return _edoc.Signature != null; }
        }
		/// <summary>
		/// Інформація про підписанта цього документа.
		/// </summary>
		public SignerInfo SignerInfo
		{
			get
			{
                // An unsigned document is reported with its own code before any verification is
                // tried.
                if (_edoc.Signature == null)
                {
                    throw new ClientException(ClientError.Code.gohub_gu45_has_no_signature);
                }
				try
				{
					// The result is cached after the first success; a failed check leaves the
					// field null, so the next read verifies again.
					if (_SignerInfo == null)
                    {
						// The current canonical form is tried first; the older form is only a
						// fallback when this check fails.
						byte[] canonical = ToCanonical();
                        ClientException signCanException = null;
                        try
                        {
                            //Перевірка підпису на не зміненому документу.
                            _SignerInfo = SignerManager.Instance.VerifySignature(canonical, _edoc.Signature);
                        }
                        catch (Exception ex)
                        {
                            signCanException = new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_gu45_signature_verification_failed, ex);
                        }

                        // Якщо підпис не перевірено, можливо цей підпис накладено на документ старої версії.
                        if (_SignerInfo == null)
                        {
                            canonical = ToOldCanonical();
                            ClientException signOldCanException = null;
                            try
                            {
                                //Перевірка підпису на не зміненому документу.
                                _SignerInfo = SignerManager.Instance.VerifySignature(canonical, _edoc.Signature);
                            }
                            catch (Exception ex)
                            {
                                signOldCanException = new ClientException(ClientError.Code.gohub_gu45_signature_verification_failed, ex);
                            }
                            if (_SignerInfo == null)
                            {
                                // When both checks fail, the error from the current form is
                                // preferred over the one from the old form.
                                if (signCanException != null)
                                {
                                    throw signCanException;
                                }
                                else if (signOldCanException != null)
                                {
                                    throw signOldCanException;
                                }
                                // Reached when verification returned null without throwing in both
                                // attempts.
                                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_gu45_signature_verification_failed);
                            }
                        }
					}
                    return _SignerInfo;
				}
                catch (ClientException) 
                {
                    throw;
                }
				catch (Exception ex)
				{
					throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_gu45_signature_verification_failed, ex);
				}
			}
		}

		/// <summary>
		/// Зберігає вміст цього електронного документу в файл, кодуючи символьний вміст у заданому кодуванні.
		/// </summary>
		/// <param name="path">Шлях до *.e-документ-файлу.</param>
		/// <param name="encoding">Кодування символів.</param>
		/// <remarks>Шлях обчислюється відносно робочої теки додатку, а тому його треба описувати повністю.</remarks>
		public void Save(string path, Encoding encoding)
        {
            try
            {
                using (FileStream stream = File.Create(path))
                {
                    SerializeToStream(encoding, stream);
                }
            }
            catch (Exception ex)
            {
                
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_gu45_saving_failed, 
                    String.Format(
                    "Saving path = {0} encoding = {1} codepage = {2}",
                    path,
                    encoding.HeaderName,
                    encoding.CodePage),
                    ex);
            }
        }

        /// <summary>
        /// The bytes are parsed and rewritten, so the output uses the requested encoding and
        /// indentation, not the serializer's.
        /// </summary>
        private void SerializeToStream(Encoding encoding, Stream stream)
        {
            XmlDocument xmlDoc = new XmlDocument();
            using (Stream xmlStream = new System.IO.MemoryStream(EGu45Helper.Serialize(_edoc)))
            {
                xmlDoc.Load(xmlStream);
            }
            // The XML declaration is kept so readers learn the encoding actually used.
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings() { Encoding = encoding, OmitXmlDeclaration = false, Indent = true }))
            {
                xmlDoc.Save(writer);
            }
        }

        public byte[] Signature { get { return _edoc.Signature; } }

        public static Encoding MakeEncoding(int codePage)
        {
            Encoding encoding;
            try
            {
                switch (codePage)
                {
                    // Code page 65001 is built directly so no byte order mark is written and
                    // invalid characters throw instead of being replaced.
                    case CodePages.UNICODE_UTF8:
                        encoding = new UTF8Encoding(false, true);
                        break;
                    default:
                        // An unknown code page throws here, and it is turned into a
                        // ClientException with the code page in the message.
                        encoding = Encoding.GetEncoding(codePage);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_invalid_code_page, 
                    String.Format("Code page = {0}", codePage), 
                    ex);
            }
            return encoding;
        }
        /// <summary>
        /// Серіалізує об'єкт Gu45 в XmlElement
        /// </summary>
        /// <returns>XML документ контейнера</returns>
        public XmlDocument ToXml()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                using (Stream xmlStream = new System.IO.MemoryStream(EGu45Helper.Serialize(_edoc)))
                {
                    xmlDoc.Load(xmlStream);
                }
                return xmlDoc;
            }
            catch (Exception ex)
            {
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_gu45_to_xml_failed, ex);
            }
        }
        
        /// <summary>
        /// Серіалізує документ Gu45 в рядок з кодуванням Utf8
        /// </summary>
        /// <returns></returns>
        public string GetXmlText()
        {
            try
            {
                // The text is decoded with the same UTF-8 encoding it was written with, so the
                // declaration matches the string content.
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    SerializeToStream(MakeEncoding(CodePages.UNICODE_UTF8), stream);
                    return MakeEncoding(CodePages.UNICODE_UTF8).GetString(stream.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_gu45_get_xml_text_failed, ex);
            }
        }
		/// <summary>
		/// Створює новий екземпляр класу <see cref="Gu45" />.
		/// </summary>
		/// <param name="edoc">Інтерактивний документ.</param>
        private Gu45(LordaLia.CryptoDoc.Gu45.EGu45 edoc, Gu45Status status)
		{
			// The null check keeps the rule that the document field is always set.
			if (edoc == null) throw new ArgumentNullException("edoc");
            _edoc = edoc;
			_status = status;
		}

		/// <summary>
        /// Формує канонічну послідовність байт документу Gu45.
        /// </summary>
        /// <returns>Канонічна послідовність документу Gu45.</returns>
        private byte[] ToCanonical()
        {
            return EGu45Helper.GetCanonicalData(_edoc);
        }

        /// <summary>
        /// Формує канонічну послідовність байт документу Gu45 старої версії.
        /// </summary>
        /// <returns>Канонічна послідовність документу Gu45.</returns>
        private byte[] ToOldCanonical()
        {
            return EGu45Helper.EmulateOldCanonicalData(_edoc);
        }
	}
}
