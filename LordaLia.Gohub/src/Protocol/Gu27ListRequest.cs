/*
 * Serializable request holding one Revision, typed here as an unsigned 64-bit number.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Gu27ListRequest
    {
        public Gu27ListRequest()
        {
        }

        public ulong Revision;
    }
}
