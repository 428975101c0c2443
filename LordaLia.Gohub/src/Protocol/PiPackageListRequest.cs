/*
 * Serializable request for the PiPackage list, carrying one unsigned Revision.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class PiPackageListRequest
    {
        public ulong Revision;
    }
}
