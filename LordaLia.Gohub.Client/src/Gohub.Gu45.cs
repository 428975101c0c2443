/*
 * Wraps a core Gu45 record so callers can read its identity, status, revision and signature and
 * can save or export its XML, with each ClientException rethrown as GohubException. The static
 * constructor runs ClienAgent.Activate before the type is first used. This class has no public
 * constructor or factory; assembly code creates instances through the internal constructor, which
 * rejects null and so keeps m set.
 */
using System;
using System.Text;
using System.Xml;
using LordaLia.Gohub.Client.Core;
using GohubGu45Status = LordaLia.Gohub.Gu45Status;

namespace LordaLia.Gohub.Client
{
    public class GohubGu45
    {
        static GohubGu45()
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
        
        public GohubGu45Status Status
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

        /// <summary>
        /// Reads the core directly without the try/catch, so a ClientException here is not
        /// translated.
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
                    // The wrapped signer is cached after the first successful read. The
                    // gohub_gu45_has_no_signature code returns null without caching, so an
                    // unsigned record is queried again on every read.
                    if (_signerInfo == null)
                    {
                        _signerInfo = new GohubSigner(m.SignerInfo);
                    }
                    return _signerInfo;
                }
                catch (ClientException err)
                {
                    if (err.Code == ClientError.Code.gohub_gu45_has_no_signature)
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
                    // The stamp is cached only once it is non-null and is read through the core
                    // SignerInfo. A no-signature error is not mapped to null here; it becomes
                    // GohubException.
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
        /// A property here, not a method as in GohubDocument. Each read calls the core again, and
        /// nothing is cached.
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
        
        /// <summary>
        /// Each read calls the core ToXml again; this wrapper keeps no XmlDocument of its own.
        /// </summary>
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

        Gu45 m;

        internal GohubGu45(Gu45 coreDoc)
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


        internal Gu45 CoreDoc
        {
            get
            {
                return this.m;
            }
        }
    }
}
