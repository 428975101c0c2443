/*
 * Serializable request whose nullable MinRevision may be sent without a value.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryChangesInformServicesUZRequest
    {
        public ulong? MinRevision;
    }
}
