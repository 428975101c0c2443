/*
 * Serializable request for the Gu46 list, carrying one unsigned Revision.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Gu46ListRequest
    {
        public ulong Revision;
    }
}
