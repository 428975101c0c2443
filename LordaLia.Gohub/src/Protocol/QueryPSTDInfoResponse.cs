/*
 * One PSTD info entry; its three dates and its number come as unparsed strings.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryPSTDInfoResponse
    {
        public string ArrivalDate;
        public string DepartureDate;
        public string Number;
        public string ReqDate;
    }
}
