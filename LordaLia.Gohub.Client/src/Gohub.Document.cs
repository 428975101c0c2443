/*
 * Exposes core documents and their list filter through thin wrappers. GohubDocumentFilter forwards
 * each property and Clear to a DocumentListFilter handed in by assembly code, so every change
 * lands on that core filter. GohubDocument holds one core Document, supplied by its internal
 * constructor or by a static factory (Load, FromXml, FromXmlText, Deserialize), and forwards every
 * member to it. Most of its members rethrow ClientException as GohubException. Signer data and the
 * time stamp are cached in fields after a successful non-empty read, and the static constructor
 * calls ClienAgent.Activate before the type is first used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using LordaLia.Gohub.Client.Core;
using GohubDocumentStatus = LordaLia.Gohub.DocumentStatus;
using System.IO;

namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Keeps no state of its own: every property reads or writes the wrapped DocumentListFilter, so
    /// two wrappers over the same core filter see each other's changes. These members do not catch
    /// ClientException, so any core error reaches the caller unchanged.
    /// </summary>
    public class GohubDocumentFilter
    {
        public String WagonNumber
        {
            get
            {
                return _CoreFilter.WagonNumber;
            }

            set
            {
                _CoreFilter.WagonNumber = value;
            }
        }

        public String DocumentNumber
        {
            get
            {
                return _CoreFilter.DocumentNumber;
            }

            set
            {
                _CoreFilter.DocumentNumber = value;
            }
        }

        /// <summary>
        /// Typed through the GohubDocumentStatus alias for LordaLia.Gohub.DocumentStatus, and
        /// passed to and from the core filter as is.
        /// </summary>
        public GohubDocumentStatus DocumentStatus
        {
            get
            {
                return _CoreFilter.DocumentStatus;
            }

            set
            {
                _CoreFilter.DocumentStatus = value;
            }
        }

        public String DepartureClientCode
        {
            get
            {
                return _CoreFilter.DepartureClientCode;
            }

            set
            {
                _CoreFilter.DepartureClientCode = value;
            }
        }

        public String DeparturePayerCode
        {
            get
            {
                return _CoreFilter.DeparturePayerCode;
            }

            set
            {
                _CoreFilter.DeparturePayerCode = value;
            }
        }

        public String DepartureStationCode
        {
            get
            {
                return _CoreFilter.DepartureStationCode;
            }

            set
            {
                _CoreFilter.DepartureStationCode = value;
            }
        }

        public String ArrivalClientCode
        {
            get
            {
                return _CoreFilter.ArrivalClientCode;
            }

            set
            {
                _CoreFilter.ArrivalClientCode = value;
            }
        }

        public String ArrivalPayerCode
        {
            get
            {
                return _CoreFilter.ArrivalPayerCode;
            }

            set
            {
                _CoreFilter.ArrivalPayerCode = value;
            }
        }

        public String ArrivalStationCode
        {
            get
            {
                return _CoreFilter.ArrivalStationCode;
            }            
            
            set
            {
                _CoreFilter.ArrivalStationCode = value;
            }
        }

        /// <summary>
        /// Resets through the core filter's Clear. This wrapper keeps no copy of the criteria, so
        /// afterwards every property reads whatever the core filter now holds.
        /// </summary>
        public void Clear()
        {
            _CoreFilter.Clear();
        }

        /// <summary>
        /// Internal, so filters are created only by code inside this assembly, which supplies the
        /// core filter that all properties use.
        /// </summary>
        internal GohubDocumentFilter(DocumentListFilter coreFilter)
        {            
            _CoreFilter = coreFilter;
        }

        DocumentListFilter _CoreFilter;
    }

    /// <summary>
    /// Every member works on the single core document in m, which the constructor guarantees is
    /// non-null, so no member checks it again.
    /// </summary>
    public class GohubDocument
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static factory such as Load or
        /// FromXml is called, so ClienAgent.Activate precedes every core call made through this
        /// type.
        /// </summary>
        static GohubDocument()
        {
            ClienAgent.Activate();
        }
        
        /// <summary>
        /// Cache for SignerInfo. Once filled it is returned without asking the core, so later
        /// changes to the core signer are not seen through this property.
        /// </summary>
        GohubSigner _signerInfo;
        /// <summary>
        /// Cache for SignatureInfos. An empty list counts as not cached, so a document with no
        /// signer entries is queried again on every read.
        /// </summary>
        List<GohubSigner> _signatureInfos;
        /// <summary>
        /// Cache for TimeStamp. A null value counts as not cached, so the core is asked again until
        /// it yields a non-null stamp.
        /// </summary>
        DateTime? _timeStamp;

        public String[] Attachments
        {
            get
            {
                // This try/catch pattern recurs in most members below: a ClientException from the
                // core is rethrown as a GohubException built from it, while any other exception
                // type passes through untouched.
                try
                {
                    return m.Attachments;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public String Id
        {
            get
            {
                try
                {
                    return m.Id;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }

            }
        }

        public String Warning
        {
            get
            {
                try
                {
                    return m.Warning;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public GohubDocumentStatus Status
        {
            get
            {
                try
                {
                    return m.Status;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        /// <summary>
        /// Exposed as Int32 through an explicit cast, whereas the GohubGu45 and GohubGu46 wrappers
        /// return their revision as UInt64.
        /// </summary>
        public Int32 Revision
        {
            get
            {
                try
                {
                    return (Int32)m.Revision;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        /// <summary>
        /// Calls the core without the usual try/catch, so a ClientException from this property
        /// reaches the caller as ClientException, not GohubException.
        /// </summary>
        public Boolean HasSignature
        {
            get
            {
                return (this.m.HasSignature);
            }
        }

        public GohubSigner SignerInfo
        {
            get
            {
                try
                {
                    // The core signer is read and wrapped only while the cache is empty; after
                    // that the same GohubSigner instance is returned on every read.
                    if (_signerInfo == null)
                    {
                        _signerInfo = new GohubSigner(m.SignerInfo);
                    }
                    return _signerInfo;
                }
                catch (ClientException err)
                {
                    // A missing signature is not an error here: the
                    // gohub_document_has_not_signature code yields null. Since nothing is cached
                    // in that case, each later read asks the core again. Any other code becomes
                    // GohubException.
                    if (err.Code == ClientError.Code.gohub_document_has_not_signature)
                        return null;
                    throw new GohubException(err);
                }
            }
        }

        public List<GohubSigner> SignatureInfos
        {
            get
            {
                try
                {
                    // Rebuilds when the cache is null or empty. A non-empty cached list is
                    // returned as the same instance, so a caller who modifies it changes what
                    // later reads return.
                    if (_signatureInfos == null || _signatureInfos.Count == 0)
                    {
                        // Built in a local list and assigned only after the loop, so a
                        // ClientException partway through leaves the cache unchanged and the next
                        // read starts over.
                        List<GohubSigner> sigInfo = new List<GohubSigner>();
                        foreach (SignerInfo coreSigh in m.SignerInfos)
                        {
                            sigInfo.Add(new GohubSigner(coreSigh));
                        }
                        _signatureInfos = sigInfo;
                    }
                    return _signatureInfos;
                }
                catch (ClientException err)
                {
                    // Same rule as SignerInfo: the no-signature code yields null instead of an
                    // exception.
                    if (err.Code == ClientError.Code.gohub_document_has_not_signature)
                        return null;
                    throw new GohubException(err);
                }
            }
        }

        public DateTime? TimeStamp
        {
            get
            {
                try
                {
                    if (_timeStamp == null)
                    {
                        _timeStamp = m.SignerInfo.TimeStamp;
                    }
                    return _timeStamp;
                }
                catch (ClientException e)
                {
                    // Unlike SignerInfo, the no-signature code is not turned into null here, so on
                    // an unsigned document this throws GohubException whenever the core signals
                    // that code.
                    throw new GohubException(e);
                }
            }
        }

        public String GetXmlText()
        {
            try
            {
                return m.GetXmlText();
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// epdVersion is forwarded unchanged and no range is checked here, so any Int32 reaches the
        /// core. The same holds for DataToXml, SaveData and every SerializeData overload.
        /// </summary>
        public String GetDataXmlText(Int32 epdVersion)
        {
            try
            {
                return m.GetDataXmlText(epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public XmlDocument ToXml()
        {
            try
            {
                return m.ToXml();
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public XmlDocument DataToXml(Int32 epdVersion)
        {
            try
            {
                return m.DataToXml(epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        
        public void Save(String path, Encoding encoding)
        {
            try
            {
                m.Save(path, encoding);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        
        public void SaveData(String path, Encoding encoding, Int32 epdVersion)
        {
            try
            {
                m.SaveData(path, encoding, epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        
        /// <summary>
        /// Unlike the other factories, this one passes no DocumentStatus, only the path and true.
        /// If the core returned null, the wrapper constructor would throw ArgumentNullException,
        /// which this catch does not translate.
        /// </summary>
        public static GohubDocument Load(String path)
        {
            try
            {
                return new GohubDocument(LordaLia.Gohub.Client.Core.Document.Load(path, 
                    true));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// The four Serialize overloads write to a byte array, a Stream, a TextWriter or an
        /// XmlWriter, each forwarding to the matching core overload. This wrapper neither creates
        /// nor disposes the target stream or writer.
        /// </summary>
        public Byte[] Serialize(Encoding encoding)
        {
            try
            {
                return m.Serialize(encoding);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        public void Serialize(System.IO.Stream output, Encoding encoding)
        {
            try
            {
                m.Serialize(output, encoding);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        public void Serialize(System.IO.TextWriter textWriter, Boolean addXmlHeader)
        {
            try
            {
                m.Serialize(textWriter, addXmlHeader);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        public void Serialize(System.Xml.XmlWriter xmlWriter)
        {
            try
            {
                m.Serialize(xmlWriter);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// The data variants mirror Serialize and add epdVersion, which is forwarded unchanged.
        /// </summary>
        public Byte[] SerializeData(Encoding encoding, Int32 epdVersion)
        {
            try
            {
                return m.SerializeData(encoding, epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        public void SerializeData(System.IO.Stream output, Encoding encoding, Int32 epdVersion)
        {
            try
            {
                m.SerializeData(output, encoding, epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        public void SerializeData(System.IO.TextWriter textWriter, Boolean addXmlHeader, Int32 epdVersion)
        {
            try
            {
                m.SerializeData(textWriter, addXmlHeader, epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        public void SerializeData(System.Xml.XmlWriter xmlWriter, Int32 epdVersion)
        {
            try
            {
                m.SerializeData(xmlWriter, epdVersion);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// The text, XML and Deserialize factories all pass DocumentStatus.New and true to the
        /// core; the XML and Deserialize ones also pass null as a fourth argument. A null core
        /// result would throw ArgumentNullException from the wrapper constructor, untranslated.
        /// </summary>
        public static GohubDocument FromXmlText(String xmlText)
        {
            try
            {
                return new GohubDocument(LordaLia.Gohub.Client.Core.Document.FromXmlText(xmlText, DocumentStatus.New, true));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public static GohubDocument FromXml(System.Xml.XmlElement xmlElement)
        {
            try
            {
                return new GohubDocument(LordaLia.Gohub.Client.Core.Document.FromXml(xmlElement, DocumentStatus.New, true, null));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public static GohubDocument FromXml(System.Xml.XmlDocument xmlDocument)
        {
            try
            {
                return new GohubDocument(LordaLia.Gohub.Client.Core.Document.FromXml(xmlDocument, DocumentStatus.New, true, null));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// The three overloads read from a byte array, a Stream or a TextReader. The reader or
        /// stream is handed to the core and is not disposed by this method.
        /// </summary>
        public static GohubDocument Deserialize(byte[] content)
        {
            try
            {
                return new GohubDocument(Document.Deserialize(content, DocumentStatus.New, true, null));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public static GohubDocument Deserialize(System.IO.Stream input)
        {
            try
            {
                return new GohubDocument(Document.Deserialize(input, DocumentStatus.New, true, null));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public static GohubDocument Deserialize(System.IO.TextReader textReader)
        {
            try
            {
                return new GohubDocument(Document.Deserialize(textReader, DocumentStatus.New, true, null));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// Both the getter and the setter translate ClientException, so if the core rejects an
        /// assigned value by throwing one, the caller sees GohubException.
        /// </summary>
        public String MeasureEquipNum
        {
            get
            {
                try
                {
                    return m.MeasureEquipNum;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
            set
            {
                try
                {
                    m.MeasureEquipNum = value;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public String BusinessUnitNum
        {
            get
            {
                try
                {
                    return m.BusinessUnitNum;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
            set
            {
                try
                {
                    m.BusinessUnitNum = value;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }
        public Boolean? ForeignNotAccept
        {
            get
            {
                try
                {
                    return m.ForeignNotAccept;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }
        /// <summary>
        /// Nullable in both directions: the setter forwards null to the core as is.
        /// </summary>
        public Int32? WarrantType
        {
            get
            {
                try
                {
                    return m.WarrantType;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
            set
            {
                try
                {
                    m.WarrantType = value;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        /// <summary>
        /// wagonIndex is forwarded without a bounds check here. Whatever the core does with an
        /// out-of-range index, a ClientException from it arrives as GohubException.
        /// </summary>
        public void SetVerifiedEmptyWeightForWagon(Int32 wagonIndex, Int32 verifiedEmptyWeight)
        {
            try
            {
                m.SetVerifiedEmptyWeightForWagon(wagonIndex, verifiedEmptyWeight);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public Int32 GetVerifiedEmptyWeightForWagon(Int32 wagonIndex)
        {
            try
            {
                return m.GetVerifiedEmptyWeightForWagon(wagonIndex);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// Forwards path to the core ToOTPR and returns nothing. GetOTPRString below is the variant
        /// that returns the core result as a string.
        /// </summary>
        public void GetOTPR(String path)
        {
            try
            {
                m.ToOTPR(path);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        public String GetOTPRString()
        {
            try
            {
                return m.ToOTPRString();
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        /// <summary>
        /// Assigned only in the constructor, so it stays the same core object for the life of the
        /// wrapper.
        /// </summary>
        LordaLia.Gohub.Client.Core.Document m;

        /// <summary>
        /// Internal, so outside code gets instances only from the static factories. A null coreDoc
        /// throws ArgumentNullException, which keeps m non-null for every member.
        /// </summary>
        internal GohubDocument(LordaLia.Gohub.Client.Core.Document coreDoc)
        {
            if (coreDoc == null)
            {
                throw new ArgumentNullException("coreDoc");
            }
            else
            {
                this.m = coreDoc;
            }
        }


        /// <summary>
        /// Hands the same core instance back to assembly code, so changes made through it show up
        /// in this wrapper's uncached members.
        /// </summary>
        internal LordaLia.Gohub.Client.Core.Document CoreDoc
        {
            get
            {
                return this.m;
            }
        }
    }
}
