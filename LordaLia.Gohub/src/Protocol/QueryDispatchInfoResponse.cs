/*
 * One dispatch info entry made only of string fields; IsEmpty is text here, not a bool.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryDispatchInfoResponse
    {
        public string Date;
        public string Number;
        public string Type;
        public string WagOwner;
        public string Description;
        public string IsEmpty;
    }
}
