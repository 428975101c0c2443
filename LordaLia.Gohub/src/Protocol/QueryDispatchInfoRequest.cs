/*
 * Asks for dispatch info between Departure_esr and Arrival_esr, both passed as strings.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryDispatchInfoRequest
    {
        public string Departure_esr;
        public string Arrival_esr;
    }
}
