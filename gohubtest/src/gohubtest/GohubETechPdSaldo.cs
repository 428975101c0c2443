/*
 * Wraps the native handle returned by GohubConnection.QueryETechPdSaldo and reads its entries by
 * index. Each accessor returns a string after calling GohubError.CheckLastError. Length comes from
 * gohub_saldo_count, and Dispose only zeroes the handle.
 */
namespace LordaLia.gohubtest
{
    using System;

    internal class GohubETechPdSaldo : IDisposable
    {
        private IntPtr m;

        /// <summary>
        /// Same zero-pointer rule as GohubEOrderLoadNumber: it throws ArgumentNullException.
        /// </summary>
        internal GohubETechPdSaldo(IntPtr eTechPdSaldoPtr)
        {
            if (eTechPdSaldoPtr == IntPtr.Zero)
            {
                throw new ArgumentNullException(nameof(eTechPdSaldoPtr));
            }

            this.m = eTechPdSaldoPtr;
        }

        internal IntPtr InpPtr
        {
            get
            {
                return this.m;
            }
        }

        public string PayerCode(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_PayerCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string RwCode(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_RwCode(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string RwName(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_RwName(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string AgreeId(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_AgreeId(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        /// <summary>
        /// Saldo_UAH, Saldo_USD and Saldo are separate native fields, each returned as unparsed
        /// text.
        /// </summary>
        public string Saldo_UAH(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_Saldo_UAH(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string Saldo_USD(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_Saldo_USD(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string Saldo(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_Saldo(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        public string SaldoDateTime(int index)
        {
            string result = GohubClient.gohub_eTechPdSaldo_SaldoDateTime(this.m, index);
            GohubError.CheckLastError();
            return result;
        }

        /// <summary>
        /// Calls gohub_saldo_count rather than an eTechPdSaldo-prefixed function, and skips
        /// CheckLastError.
        /// </summary>
        public int Length()
        {
            return GohubClient.gohub_saldo_count(this.m);
        }

        /// <summary>
        /// Makes no native call; later accessors receive IntPtr.Zero.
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
