/*
 * Wraps a core EData. The public constructors build a new core object from raw bytes, the two Load
 * helpers first read those bytes from files, and the internal constructor wraps an existing core
 * object. Properties read straight through to the core. Only Save and LoadData rethrow
 * ClientException as GohubException, so errors from construction or property access surface
 * unchanged.
 */
using System;
using System.IO;
using LordaLia.Gohub.Client.Core;
namespace LordaLia.Gohub.Client
{
    public class GohubEData
    {
        public GohubEData(UInt32 attachmentSmgsTypeCode, Byte[] xmlData, String name, String registrationNumber, DateTime registrationDate, DateTime validFrom, DateTime validTo, Byte[] attData)
        {
            m = new Core.EData(attachmentSmgsTypeCode, xmlData, name, registrationNumber, registrationDate, validFrom, validTo, attData);
        }

        public GohubEData(UInt32 attachmentSmgsTypeCode, Byte[] xmlData)
        {
            m = new Core.EData(attachmentSmgsTypeCode, xmlData);
        }

        /// <summary>
        /// Rejects null with ArgumentNullException, so m is never null and no member needs its own
        /// check.
        /// </summary>
        internal GohubEData(Core.EData coreEData)
        {
            if (coreEData == null)
            {
                throw new ArgumentNullException("coreEData");
            }
            else
            {
                this.m = coreEData;
            }
        }

        Core.EData m;

        internal Core.EData Core
        {
            get
            {
                return m;
            }
        }

        public String Id
        {
            get
            {
                return m.Id;
            }
        }

        public Nullable<UInt64> Revision
        {
            get
            {
                return m.Revision;
            }
        }

        public Nullable<DateTime> RevisionDate
        {
            get
            {
                return m.RevisionDate;
            }
        }

        public String Version
        {
            get
            {
                return m.Version;
            }
        }

        public UInt32 DocType
        {
            get
            {
                return m.DocType;
            }
        }

        public Nullable<Int32> Status
        {
            get
            {
                return m.Status;
            }
        }

        public String AttachmentId
        {
            get
            {
                return m.AttachmentId;
            }
        }

        public Byte[] Data
        {
            get
            {
                return m.Data;
            }
            // Writes straight into the core object and keeps no copy of its own, so Data reads
            // back whatever the core now holds.
            set
            {
                m.Data = value;
            }
        }

        public static GohubEData Load(UInt32 attachmentSmgsTypeCode, String xmlPath, String name, String registrationNumber, DateTime registrationDate, DateTime validFrom, DateTime validTo, String pdfPath)
        {
            // Reads both whole files into memory, xmlPath first and then pdfPath, before any core
            // object exists. A missing or unreadable file throws the File.ReadAllBytes I/O
            // exception untranslated, and nothing is created.
            return new GohubEData(attachmentSmgsTypeCode, File.ReadAllBytes(xmlPath), name, registrationNumber, registrationDate, validFrom, validTo, File.ReadAllBytes(pdfPath));
        }

        public static GohubEData Load(UInt32 attachmentSmgsTypeCode, String xmlPath)
        {
            return new GohubEData(attachmentSmgsTypeCode, File.ReadAllBytes(xmlPath));
        }

        public void Save(String path)
        {
            try
            {
                m.Save(path);
            }
            catch (ClientException err)
            {
                throw new GohubException(err);
            }
        }

        /// <summary>
        /// Loads into the same core object this wrapper holds, so later property reads reflect the
        /// result.
        /// </summary>
        public void LoadData(String path)
        {
            try
            {
                m.LoadData(path);
            }
            catch (ClientException err)
            {
                throw new GohubException(err);
            }
        }
    }
}
