/*
 * Wraps a native list handle and reads string fields of one entry at a time by index through
 * GohubClient calls, with Length returning the entry count from the same handle. The handle is set
 * once in the constructor and released by Dispose.
 */
using System;
using LordaLia.gohubtest;

namespace LordaLia.Gohub.Client
{
    public class GohubDispatchInfo : IDisposable
    {
        /// <summary>
        /// Native list handle. It is nonzero from construction until Dispose sets it back to zero.
        /// </summary>
        private IntPtr m;

        public GohubDispatchInfo(IntPtr list)
        {
            // A zero handle is rejected, so every instance starts with a live handle.
            if (list == IntPtr.Zero)
                throw new ArgumentNullException("documentPtr");
            m = list;
        }

        /// <summary>
        /// Indexes are not range-checked here; each getter passes its index to the native call as
        /// given.
        /// </summary>
        public string Date(int index)
        {
            string result = GohubClient.gohub_document_info_date(m, index);
            return result;
        }

        public string Description(int index)
        {
            string result = GohubClient.gohub_document_info_description(m, index);
            return result;
        }

        public string Number(int index)
        {
            string result = GohubClient.gohub_document_info_number(m, index);
            return result;
        }

        public string Type(int index)
        {
            string result = GohubClient.gohub_document_info_type(m, index);
            return result;
        }

        public string WagOwner(int index)
        {
            string result = GohubClient.gohub_document_info_wag_owner(m, index);
            return result;
        }

        /// <summary>
        /// The native answer comes back as a string rather than a bool and is returned unchanged.
        /// </summary>
        public string IsEmpty(int index)
        {
            string result = GohubClient.gohub_document_info_is_empty(m, index);
            return result;
        }

        public int Length()
        {
            int result = GohubClient._gohub_document_info_count(m);
            return result;
        }

        /// <summary>
        /// Copies the handle and zeroes the field before closing it, so a repeated call finds zero
        /// and skips the close. Any exception from the close is discarded.
        /// </summary>
        public void Dispose()
        {
            if (m != IntPtr.Zero)
            {
                var t = m;
                m = IntPtr.Zero;
                try
                {
                    GohubClient.gohub_close_document(t);
                }
                catch { }
            }
        }
    }
}
