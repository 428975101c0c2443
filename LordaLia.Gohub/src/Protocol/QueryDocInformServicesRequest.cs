/*
 * Asks for one inform services document by its numeric ulong Id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryDocInformServicesRequest
    {
        public ulong Id;
    }
}
