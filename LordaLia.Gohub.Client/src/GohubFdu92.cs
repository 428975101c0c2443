/*
 * Gives read access to a ФДУ-92 document held by the core library. Load reads a document from
 * disk, and every member forwards to the wrapped core object, turning a core ClientException into
 * a GohubException. Signer details are built on first read and then cached in two fields, while
 * id, status, revision and XML output are read anew each time. A static constructor calls
 * ClienAgent.Activate before the type is first used.
 */
using System;
using Core = LordaLia.Gohub.Client.Core;
using GohubFdu92Status = LordaLia.Gohub.Fdu92Status;

namespace LordaLia.Gohub.Client
{
    using LordaLia.Gohub.Common;
    using LordaLia.Gohub.Client.Agent;
    
    /// <summary>Класс для доступа к данным документа ФДУ-92</summary>
    public class GohubFdu92
    {
        static GohubFdu92() { ClienAgent.Activate(); }
        /// <summary>
        /// Cache for SignerInfo. It stays null until a read succeeds and also when the document has
        /// no signature, so that case is checked again on every read.
        /// </summary>
        private GohubSigner _signerInfo = null;
        /// <summary>
        /// Cache for TimeStamp, filled from the core signer once a non-null value comes back.
        /// </summary>
        private DateTime? _timeStamp = null;
        private Core.Fdu92 m;

        /// <summary>Индивидуальный номер документа</summary>
        public String Id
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
        public GohubFdu92Status Status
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
        public UInt64 Revision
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

        /// <summary>Сохраняет данные XML-документ в файл</summary>
        /// <param name="path">Полный путь сохранения</param>
        /// <param name="encoding">Кодеровка, используемая в XML-документе</param>
        public void Save(String path, System.Text.Encoding encoding)
        {
            try
            {
                m.Save(path, encoding);
            }
            catch (Core.ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>Создает объект GohubFdu92 на основе документа, взятого по пути path</summary>
        public static GohubFdu92 Load(String path, String id)
        {
            try
            {
                // A failing core load becomes GohubException. A null core result instead stops
                // construction with ArgumentNullException from the constructor, which this catch
                // does not convert.
                return new GohubFdu92(Core.Fdu92.Load(id, path));
            }
            catch (Core.ClientException ex)
            {
                throw new GohubException(ex);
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
                        // The wrapper is created only once, and later reads return this same
                        // instance.
                        _signerInfo = new GohubSigner(m.SignerInfo);
                    }
                    return _signerInfo;

                }
                catch (Core.ClientException ex)
                {
                    //Ни одной цифровой подписи нет, поэтому информации о подписанте нет
                    if (ex.Code == Core.ClientError.Code.gohub_fdu92_has_no_signature) return null;
                    // Any core error other than the no-signature code is rethrown as
                    // GohubException.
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
                        // Unlike SignerInfo, no error code is treated as "no signature" here, so
                        // every core ClientException becomes a GohubException. A null result is
                        // not stored, and the core is asked again on the next read.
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
        public string GetXmlText
        {
            get
            {
                try
                {
                    // Each read calls the core again, and the text is not kept in this wrapper.
                    return m.GetXmlText();
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>Получение XmlDocument из документа</summary>
        public System.Xml.XmlDocument ToXml
        {
            get
            {
                try
                {
                    // Each read calls the core again, and nothing is stored in this wrapper.
                    return m.ToXml();
                }
                catch (Core.ClientException ex)
                {
                    throw new GohubException(ex);
                }
            }
        }

        /// <summary>создает экземпляр класса на основе данных, полученных из Core.Fdu92</summary>
        /// <param name="coreDoc">Документ ФДУ-92</param>
        internal GohubFdu92(Core.Fdu92 coreDoc)
        {
            // Null is rejected here so every member can read m without further checks.
            if (coreDoc == null) { throw new ArgumentNullException("coreDoc"); }
            m = coreDoc;
        }

        /// <summary>Указывает родительский объект</summary>
        internal Core.Fdu92 CoreDoc { get { return m; } }

    }
}
