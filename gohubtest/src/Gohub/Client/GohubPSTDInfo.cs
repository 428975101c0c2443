/*
 * Wraps a native handle to a list of PSTD entries and reads each entry's fields by index through
 * GohubClient, returning the native strings as they come, without checking the last error code.
 * The handle is taken in the constructor and given back to the native side in Dispose.
 */
using System;
using LordaLia.gohubtest;

namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Контейнер с минимальной информацией о ПСТД
    /// </summary>
    class GohubPSTDInfo : IDisposable
    {
        public GohubPSTDInfo(IntPtr list)
        {
            if (list == IntPtr.Zero)
                throw new ArgumentNullException("documentPtr");
            m = list;
        }

        public string ArrivalDate(Int32 index)
        {
            return GohubClient.gohub_pstd_info_arrivaldate(m, index);
        }

        public string DepartureDate(Int32 index)
        {
            return GohubClient.gohub_pstd_info_departuredate(m, index);
        }

        public string Number(Int32 index)
        {
            return GohubClient.gohub_pstd_info_number(m, index);
        }

        public string ReqDate(Int32 index)
        {
            return GohubClient.gohub_pstd_info_reqdate(m, index);
        }

        public Int32 Length()
        {
            return GohubClient._gohub_pstd_info_count(m);
        }

        //
        // IDisposable
        //

        public void Dispose()
        {
            // Any exception from the native close is swallowed, so Dispose never throws. The field
            // is cleared before the close, so a second call does nothing.
            if (m != IntPtr.Zero)
            {
                IntPtr list = m;
                m = IntPtr.Zero;
                try
                {
                    GohubClient.gohub_close_document(list);
                }
                catch
                {
                }
            }
        }

        private IntPtr m;
    }
}
