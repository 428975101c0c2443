/*
 * Wraps two kinds of native Gohub handles, electronic data and attachments, with each handle owned
 * by one disposable object. Static Load methods pass file paths and formatted dates to a native
 * loader and wrap the handle it returns. Each property getter reads one field through GohubClient
 * and then calls GohubError.CheckLastError, so a nonzero native error code becomes a GohubError.
 * Dates go out to the native side and come back as day.month.year strings. Save and LoadData
 * report failure through a false native result, which is turned into a GohubError.
 */
using System;

namespace LordaLia.gohubtest
{
    /// <summary>
    /// Electronic data.
    /// </summary>

    public class GohubEData : IDisposable
    {
        //
        // Gohub API methods
        //

        public static GohubEData Load(uint attachmentSmgsTypeCode, string xmlPath, string name, string regNumber, DateTime regDate, DateTime validFrom, DateTime validTo, string pdfPath)
        {
            // The dates are formatted before the call. A zero handle from the native loader is not
            // checked here, so it surfaces as ArgumentNullException from the constructor rather
            // than as GohubError.
            return new GohubEData(GohubClient.gohub_load_edata(attachmentSmgsTypeCode, xmlPath, name, regNumber,
                ToString(regDate), ToString(validFrom), ToString(validTo), pdfPath));
        }

        public static GohubEData Load(uint attachmentSmgsTypeCode, string xmlPath)
        {
            return new GohubEData(GohubClient.gohub_load_edata_simple(attachmentSmgsTypeCode, xmlPath));
        }

        //
        // properties
        //

        public string Id
        {
            get
            {
                var str = GohubClient.gohub_edata_id(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public uint DocType
        {
            get
            {
                var ret = GohubClient.gohub_edata_doc_type(m);
                GohubError.CheckLastError();
                return ret;
            }
        }

        public int Status
        {
            get
            {
                var ret = GohubClient.gohub_edata_status(m);
                GohubError.CheckLastError();
                return ret;
            }
        }
        
        public ulong Revision
        {
            get
            {
                var ret = GohubClient.gohub_edata_revision(m);
                GohubError.CheckLastError();
                return ret;
            }
        }

        public DateTime? RevisionDate
        {
            get
            {
                // ToDate runs before CheckLastError. A date string that fails to parse therefore
                // throws ArgumentException before the native error code is looked at, and an empty
                // or null string gives null.
                var ret = ToDate(GohubClient.gohub_edata_revision_date(m));
                GohubError.CheckLastError();
                return ret;
            }
        }

        public string AttachmentId
        {
            get
            {
                var str = GohubClient.gohub_edata_attachment_id(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public string Version
        {
            get
            {
                var str = GohubClient.gohub_edata_version(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public void Save(string path)
        {
            // A false native result becomes a GohubError whose message carries the native last
            // error code, title and text.
            if (!GohubClient.gohub_save_edata(m, path))
                throw new GohubError();
        }

        //
        // methods
        //

        public void LoadData(string path)
        {
            if (!GohubClient.gohub_edata_load_data(m, path))
                throw new GohubError();
        }

        //
        // IDisposable
        //

        public void Dispose()
        {
            // The field is cleared before the native handle is closed, so a second call does nothing.
            if (m != IntPtr.Zero)
            {
                var t = m;
                m = IntPtr.Zero;
                GohubClient.gohub_close_edata(t);
            }
        }

        //
        // internal
        //

        internal IntPtr Impl 
        {
            // Hands out the raw handle for other native calls. The handle stays owned by this
            // object and is closed by its Dispose, after which this returns zero.
            get
            {
                return m;
            }
        }

        internal GohubEData(IntPtr eDataPtr)
        {
            // Rejecting zero here means every object starts with a nonzero handle.
            if (eDataPtr == IntPtr.Zero)
                throw new ArgumentNullException("eDataPtr");
            m = eDataPtr;
        }

        private static string ToString(DateTime date)
        {
            // Day and month are zero-padded to two digits and the year is written with four, so
            // day 5 of month 3 becomes 05.03 followed by the year. ToDate parses the same pattern
            // back.
            return date.ToString("dd.MM.yyyy");
        }

        private static DateTime? ToDate(string dateString)
        {
            // Null or empty means the native side has no date, and it maps to null rather than to
            // an error.
            if (string.IsNullOrEmpty(dateString))
                return null;

            DateTime date;
            // Parsing is exact, with the current culture and no style flags, so any leading or
            // trailing whitespace makes it fail and leads to ArgumentException.
            if (DateTime.TryParseExact(dateString, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out date))
                return date;

            throw new ArgumentException(string.Format("Invalid date string format: '{0}'", dateString));
        }

        //
        // private
        //

        private IntPtr m;
    }

    /// <summary>
    /// Attachment
    /// </summary>

    public class GohubAttachment : IDisposable
    {
        //
        // Gohub API methods
        //

        public static GohubAttachment Load(string typeCode, string name, string regNumber, DateTime regDate, DateTime validFrom, DateTime validTo, string path)
        {
            IntPtr ptr = GohubClient.gohub_load_attachment(typeCode, name, regNumber, ToString(regDate), ToString(validFrom), ToString(validTo), path);
            
            // Unlike GohubEData.Load, a zero handle is checked here and turned into a GohubError
            // carrying the native last error.
            if (ptr == IntPtr.Zero)
                throw new GohubError();

            return new GohubAttachment(ptr);
        }

        /// <summary>
        /// Takes a second path for user data alongside the attachment file and otherwise behaves
        /// like Load.
        /// </summary>
        public static GohubAttachment LoadWithUserData(string typeCode, string name, string regNumber, DateTime regDate, DateTime validFrom, DateTime validTo, string path, string pathUserData)
        {
            IntPtr ptr = GohubClient.gohub_load_attachment_with_user_data(typeCode, name, regNumber, ToString(regDate), ToString(validFrom), ToString(validTo), path, pathUserData);

            if (ptr == IntPtr.Zero)
                throw new GohubError();

            return new GohubAttachment(ptr);
        }

        /// <summary>
        /// The SMGS variants differ only in which native loader they call; the zero check and the
        /// wrapping are the same.
        /// </summary>
        public static GohubAttachment LoadSmgs(string smgsTypeCode, string name, string regNumber, DateTime regDate, DateTime validFrom, DateTime validTo, string path)
        {
            IntPtr ptr = GohubClient.gohub_load_smgs_attachment(smgsTypeCode, name, regNumber, ToString(regDate), ToString(validFrom), ToString(validTo), path);

            if (ptr == IntPtr.Zero)
                throw new GohubError();

            return new GohubAttachment(ptr);
        }

        public static GohubAttachment LoadSmgsWithUserData(string smgsTypeCode, string name, string regNumber, DateTime regDate, DateTime validFrom, DateTime validTo, string path, string pathUserData)
        {
            IntPtr ptr = GohubClient.gohub_load_smgs_attachment_with_user_data(smgsTypeCode, name, regNumber, ToString(regDate), ToString(validFrom), ToString(validTo), path, pathUserData);

            if (ptr == IntPtr.Zero)
                throw new GohubError();

            return new GohubAttachment(ptr);
        }

        //
        // properties
        //

        public string Id
        {
            get
            {
                string str = GohubClient.gohub_attachment_id(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public string TypeCode
        {
            get
            {
                string str = GohubClient.gohub_attachment_type_code(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public string Name
        {
            get
            {
                string str = GohubClient.gohub_attachment_name(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public string Description
        {
            get
            {
                string str = GohubClient.gohub_attachment_description(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public string RegistrationNumber
        {
            get
            {
                string str = GohubClient.gohub_attachment_reg_number(m);
                GohubError.CheckLastError();
                return str;
            }
        }

        public DateTime? RegistrationDate
        {
            get
            {
                // As in GohubEData.RevisionDate, an unparsable string raises ArgumentException
                // before the native error code is checked.
                DateTime? dt = ToDate(GohubClient.gohub_attachment_reg_date(m));
                GohubError.CheckLastError();
                return dt;
            }
        }

        public DateTime? ValidFrom
        {
            get
            {
                DateTime? dt = ToDate(GohubClient.gohub_attachment_valid_from(m));
                GohubError.CheckLastError();
                return dt;
            }
        }

        public DateTime? ValidTo
        {
            get
            {
                DateTime? dt = ToDate(GohubClient.gohub_attachment_valid_to(m));
                GohubError.CheckLastError();
                return dt;
            }
        }

        //
        // methods
        //

        public void Save(string path)
        {
            if (!GohubClient.gohub_save_attachment(m, path))
                throw new GohubError();
        }

        public void SaveUserData(string path)
        {
            // Native save that includes user data. As with Save, a false result becomes a
            // GohubError.
            if (!GohubClient.gohub_save_attachment_with_user_data(m, path))
                throw new GohubError();
        }

        //
        // IDisposable
        //

        public void Dispose()
        {
            // Same as GohubEData: a second call does nothing.
            if (m != IntPtr.Zero)
            {
                var t = m;
                m = IntPtr.Zero;
                GohubClient.gohub_close_attachment(t);
            }
        }

        //
        // internal
        //

        internal IntPtr Impl
        {
            get
            {
                return m;
            }
        }

        internal GohubAttachment(IntPtr attachmentPtr)
        {
            if (attachmentPtr == IntPtr.Zero)
                throw new ArgumentNullException("attachmentPtr");
            m = attachmentPtr;
        }

        /// <summary>
        /// These are the same helpers as in GohubEData, with one day.month.year pattern used for
        /// both output and parsing.
        /// </summary>
        private static string ToString(DateTime date)
        {
            return date.ToString("dd.MM.yyyy");
        }

        private static DateTime? ToDate(string dateString)
        {
            if (string.IsNullOrEmpty(dateString))
                return null;

            DateTime date;
            if (DateTime.TryParseExact(dateString, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out date))
                return date;

            throw new ArgumentException(string.Format("Invalid date string format: '{0}'", dateString));
        }

        //
        // private
        //

        private IntPtr m;
    }
}
