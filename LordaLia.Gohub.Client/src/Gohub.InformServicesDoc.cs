/*
 * Wraps a core InformServicesDoc with read-only properties and two save methods, each forwarding
 * to the core and rethrowing ClientException as GohubException. Unlike the document and GU
 * wrappers, this class has no static constructor, so ClienAgent.Activate is not called from here.
 * Only assembly code creates instances, through the internal constructor, which rejects null.
 */
using System;
using LordaLia.Gohub.Client.Core;
namespace LordaLia.Gohub.Client
{
    public class GohubInformServicesDoc
    {
        /// <summary>
        /// Id and Revision are nullable UInt64 here rather than strings as in GohubDocument, so
        /// callers must handle null before using them.
        /// </summary>
        public Nullable<UInt64> Id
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

        public Nullable<UInt64> Revision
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

        public String Comment
        {
            get
            {
                try 
                {
                    return m.Comment;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public Nullable<DateTime> CreatedDate
        {
            get
            {
                try 
                {
                    return m.CreatedDate;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public Nullable<DateTime> DocDate
        {
            get 
            {
                try
                {
                    return m.DocDate;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        /// <summary>
        /// FileBody and FileBodyXML return whatever arrays the core gives. Each read calls the core
        /// again, and this wrapper makes no copy of its own.
        /// </summary>
        public Byte[] FileBody
        {
            get 
            {
                try
                {
                    return m.FileBody;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public Byte[] FileBodyXML
        {
            get 
            {
                try
                {
                    return m.FileBodyXML;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        public String FileName
        {
            get 
            {
                try
                {
                    return m.FileName;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        /// <summary>
        /// Worked out entirely by the core; each read costs a core call.
        /// </summary>
        public Boolean IsEmpty
        {
            get
            {
                try
                {
                    return m.IsEmpty;
                }
                catch (ClientException e)
                {
                    throw new GohubException(e);
                }
            }
        }

        /// <summary>
        /// Save Document
        /// </summary>
        /// <param name="path"></param>
        public void Save(String path)
        {
            // Writes through the core Save, while SaveXml below calls the core SaveXml; both
            // rethrow ClientException as GohubException.
            try
            {
                m.Save(path);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }
        
        public void SaveXml(String path)
        {
            try
            {
                m.SaveXml(path);
            }
            catch (ClientException e)
            {
                throw new GohubException(e);
            }
        }

        InformServicesDoc m;

        /// <summary>
        /// Internal and null-checked, so m is set for every member and outside code cannot wrap a
        /// core object of its own.
        /// </summary>
        internal GohubInformServicesDoc(InformServicesDoc coreDoc)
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
        /// Gives assembly code the same core instance to pass back into core calls.
        /// </summary>
        internal InformServicesDoc CoreDoc
        {
            get
            {
                return this.m;
            }
        }
    }
}
