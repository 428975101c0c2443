/*
 * Wraps the native handle returned by GohubConnection.QueryEOrderLoadNumber and reads its entries
 * by index. Each field accessor passes the handle and an index to GohubClient, calls
 * GohubError.CheckLastError, then returns the result, so every value comes back as text, counts
 * and dates included. Length reports the entry count from gohub_eOrderLoadNumber_count without an
 * error check. This object keeps no copy of the data, and Dispose makes no native call.
 */
namespace LordaLia.gohubtest
{
    using System;

    internal class GohubEOrderLoadNumber : IDisposable
    {
        /// <summary>
        /// Native handle; nonzero after construction and zeroed by Dispose.
        /// </summary>
        private IntPtr m;

        /// <summary>
        /// Rejects a zero pointer with ArgumentNullException, which is why GohubConnection checks
        /// for zero before constructing and returns null instead.
        /// </summary>
        internal GohubEOrderLoadNumber(IntPtr eOrderLoadNumber)
        {
            if (eOrderLoadNumber == IntPtr.Zero)
            {
                throw new ArgumentNullException(nameof(eOrderLoadNumber));
            }

            this.m = eOrderLoadNumber;
        }

        /// <summary>
        /// Gives other code in the assembly the raw handle; it is IntPtr.Zero after Dispose.
        /// </summary>
        internal IntPtr InpPtr
        {
            get
            {
                return this.m;
            }
        }

        /// <summary>
        /// Each accessor queries the native side afresh on every call. index is passed as given,
        /// with no range check in this method, and CheckLastError runs before the string is
        /// returned.
        /// </summary>
        public string EONumber(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_EONumber(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string Number(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_Number(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        /// <summary>
        /// Returned as text like every other field, so a caller who needs a number must parse it.
        /// </summary>
        public string WagonCount(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_WagonCount(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string WagonCountApproved(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_WagonCountApproved(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string ConditionType(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_ConditionType(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string ConditionText(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_ConditionText(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string KRSCode(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_KRSCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string KRSName(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_KRSName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string WagonOwnerCode(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_WagonOwnerCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string WagonOwnerName(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_WagonOwnerName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string CargoEtsngCode(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_CargoEtsngCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string CargoEtsngName(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_CargoEtsngName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string WagonCountAvailable(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_WagonCountAvailable(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string DoubleOper(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_DoubleOper(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string ShuttleTrain(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_ShuttleTrain(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string Date(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_Date(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string SenderCode(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_SenderCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string SenderName(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_SenderName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string RecipientCode(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_RecipientCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string RecipientName(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_RecipientName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string PayerCode(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_PayerCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string PayerName(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_PayerName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string WagonProperty(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_WagonProperty(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string EOrderId(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_EOrderId(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string EOrderIdMessplane(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_EOrderIdMessplane(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string EOrderLoadId(int index)
        {
            string result = GohubClient.gohub_eOrderLoadNumber_EOrderLoadId(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        /// <summary>
        /// Unlike the field accessors, this does not call GohubError.CheckLastError.
        /// </summary>
        public int Length()
        {
            return GohubClient.gohub_eOrderLoadNumber_count(this.m);
        }

        /// <summary>
        /// Only clears the field and makes no native release call. Accessors called afterwards pass
        /// IntPtr.Zero to GohubClient.
        /// </summary>
        public void Dispose()
        {
            if (this.m != IntPtr.Zero)
            {
                this.m = IntPtr.Zero;
            }
        }
    }
}
