/*
 * Serializable request for the Gu45 list, carrying one unsigned Revision.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Gu45ListRequest
    {
        public ulong Revision;
    }
}
