/*
 * Serializable request for the Fdu92 list, carrying one unsigned Revision.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Fdu92ListRequest
    {
        public ulong Revision;
    }
}
