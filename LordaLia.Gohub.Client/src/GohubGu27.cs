/*
 * Gives read access to a ГУ-27 document from the core library. Load builds it from a file path,
 * and each member forwards to the wrapped core object, converting a core ClientException into a
 * GohubException. The signer wrapper and signing time are fetched on first read and cached in
 * fields, while the other values are read from the core every time. A document without a signature
 * yields null from SignerInfo rather than an error.
 */
using System;
using Core = LordaLia.Gohub.Client.Core;

namespace LordaLia.Gohub.Client
{
    /// <summary>Класс для доступа к данным документа ГУ-27</summary>
    public class GohubGu27
    {
        /// <summary>
        /// Cache for SignerInfo. It is left null when the core reports the missing-signature code,
        /// so later reads ask the core again.
        /// </summary>
        private GohubSigner _signerInfo = null;
        /// <summary>
        /// Holds the signing time once a non-null value is read. A null value is requested again on
        /// each read.
        /// </summary>
        private DateTime? _timeStamp = null;
        private Core.Gu27 m;

        /// <summary>Индивидуальный номер документа</summary>
        public string Id
        {
            get
            {
                try
                {
                    return m.Id;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>Статус уведомления</summary>
        public Gu27Status Status
        {
            get
            {
                try
                {
                    return m.Status;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>Номер актуальной редакции документа</summary>
        public int Revision
        {
            get
            {
                try
                {
                    return m.Revision;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>Возвращает True, когда документ содержит подпись.</summary>
        public Boolean HasSignature { get { return m.HasSignature; } }

        /// <summary>Объект GohubSigner - подписант</summary>
        public GohubSigner SignerInfo
        {
            get
            {
                try
                {
                    if (_signerInfo == null)
                    {
                        // Built only on the first successful read, so later reads return the same
                        // GohubSigner.
                        _signerInfo = new GohubSigner(m.SignerInfo);
                    }
                    return _signerInfo;

                }
                catch (Core.ClientException ex)
                {
                    //Ни одной цифровой подписи нет, поэтому информации о подписанте нет
                    if (ex.Code == Core.ClientError.Code.gohub_document_has_not_signature) return null;
                    // Only gohub_document_has_not_signature maps to null, and every other core
                    // error is rethrown.
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>Время подписи</summary>
        public DateTime? TimeStamp
        {
            get
            {
                try
                {
                    if (!_timeStamp.HasValue)
                    {
                        // Goes straight to the core signer, so no error code is mapped to null
                        // here, and every core ClientException surfaces as GohubException.
                        _timeStamp = m.SignerInfo.TimeStamp;
                    }
                    return _timeStamp;
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>Получение XML из документа</summary>
        public string GetXmlText()
        {
            try
            {
                // Called anew on each invocation, and the text is not cached.
                return m.GetXmlText();
            }
            catch (Core.ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>Создает объект GohubGu27 на основе документа, взятого по пути path</summary>
        public static GohubGu27 Load(string path)
        {
            try
            {
                // A null result from the core loader reaches the constructor and raises
                // ArgumentNullException, which this catch does not convert.
                return new GohubGu27(Core.Gu27.Load(path, true));
            }
            catch (Core.ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>создает экземпляр класса на основе данных, полученных из Core.Gu27</summary>
        /// <param name="coreDoc">Документ ГУ-27</param>
        internal GohubGu27(Core.Gu27 coreDoc)
        {
            // Rejects null so every member can read m without further checks.
            if (coreDoc == null) { throw new ArgumentNullException("coreDoc"); }
            m = coreDoc;
        }

        /// <summary>Указывает родительский объект</summary>
        internal Core.Gu27 CoreDoc { get { return m; } }
    }

}
