/*
 * Asks for PSTD info by workKindInfoCode, departure_esr and arrival_esr, all of them strings.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryPSTDInfoRequest
    {
        public string workKindInfoCode;
        public string departure_esr;
        public string arrival_esr;
    }
}
