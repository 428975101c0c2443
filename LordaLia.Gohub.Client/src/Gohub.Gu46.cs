/*
 * Wraps a core Gu46 record in the same shape as GohubGu45: status, revision and signature reads,
 * Save, and XML export, with each ClientException rethrown as GohubException. The static
 * constructor runs ClienAgent.Activate first. It adds a static Load, the only public way in this
 * class to get an instance. The internal constructor rejects null, so m is always set.
 */
using System;
using System.Text;
using System.Xml;
using LordaLia.Gohub.Client.Core;
using GohubGu46Status = LordaLia.Gohub.Gu46Status;

namespace LordaLia.Gohub.Client
{
    public class GohubGu46
    {
        static GohubGu46()
        {
            ClienAgent.Activate();
        }
        
        GohubSigner _signerInfo;
        DateTime? _timeStamp;
        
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
        
        public GohubGu46Status Status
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

        public UInt64 Revision
        {
            get 
            { 
                try 
                { 
                    return m.Revision; 
                }
                catch (ClientException e) 
                { 
                    throw new GohubException(e); 
                }
            }
        }

        public Boolean HasSignature
        {
            get
            {
                // Reads the core directly without the try/catch, so a ClientException here is not
                // translated.
                return (this.m.HasSignature);
            }
        }

        public GohubSigner SignerInfo
        {
            get
            {
                try
                {
                    // Cached after the first successful read. The gohub_gu46_has_no_signature code
                    // returns null without caching, so an unsigned record is asked again on every
                    // read.
                    if (_signerInfo == null)
                    {
                        _signerInfo = new GohubSigner(m.SignerInfo);
                    }
                    return _signerInfo;
                }
                catch (ClientException err)
                {
                    if (err.Code == ClientError.Code.gohub_gu46_has_no_signature)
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
                    // Cached only once non-null and read through the core SignerInfo. A
                    // no-signature error becomes GohubException, not null.
                    if (_timeStamp == null)
                    {
                        _timeStamp = m.SignerInfo.TimeStamp;
                    }
                    return _timeStamp;
                }
                catch (ClientException e) 
                { 
                    throw new GohubException(e); 
                }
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
        
        /// <summary>
        /// The wrapper takes path and then id, but core Gu46.Load receives id, then path, then
        /// true; keep this mapping when changing either signature. A ClientException becomes
        /// GohubException, while a null core result would throw ArgumentNullException from the
        /// constructor instead.
        /// </summary>
        public static GohubGu46 Load(String path, String id)
        {
            try
            {
                return new GohubGu46(Gu46.Load(id, path, true));
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        
        /// <summary>
        /// Both XML members are properties that call the core on every read; nothing is cached.
        /// </summary>
        public String GetXmlText
        {
            get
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
        }
        
        public XmlDocument ToXml
        {
            get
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
        }

        Gu46 m;

        internal GohubGu46(Gu46 coreDoc)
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


        internal Gu46 CoreDoc
        {
            get
            {
                return this.m;
            }
        }
    }
}
