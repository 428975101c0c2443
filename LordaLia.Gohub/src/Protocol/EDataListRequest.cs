/*
 * Serializable request for the EData list, carrying one unsigned Revision.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class EDataListRequest
    {
        public ulong Revision;
    }
}
