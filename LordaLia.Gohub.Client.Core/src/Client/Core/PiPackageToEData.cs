/*
 * Exposes a read-only view of a PiPackageToEDataInfo record held in m. Only the internal
 * constructor sets that record, and every property reads straight through to it, so Status stays
 * null whenever the record has no status.
 */
using System;

namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Клас, що інкапсулює зв'язок електронного документу з транспортним поштовим відправленням
    /// </summary>
    public class PiPackageToEData
    {
        private PiPackageToEDataInfo m;

		internal PiPackageToEData(PiPackageToEDataInfo info)
		{
			m = info;
		}

        public string Id
        {
            get { return m.Id; }
        }

        public string EDataId
        {
            get { return m.EDataId; }
        }

        public string EDataVersion
        {
            get { return m.EDataVersion; }
        }

        public string Note
        {
            get { return m.Note; }
        }

        public string PiPackageId
        {
            get { return m.PiPackageId; }
        }

        public int? Status
        {
            get { return m.Status; }
        }

		/// <summary>
		/// Sends the request and waits for the reply on the same commutator. A reply that is itself
		/// an Exception is thrown instead of returned, so callers only ever get non-exception
		/// responses.
		/// </summary>
		private object Query(ICommutator commutator, object request)
		{
			commutator.Send(request);
			object response = commutator.Receive();
			Exception exception = response as Exception;
			if (exception != null) throw exception;
			return response;
		}	
    }
}
