/*
 * One GU-46 agreement as returned: its Id, Revision, Gu46Status and the document bytes in Data.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryGu46Response
    {
        public string Id;
        public ulong Revision;
        public Gu46Status Status;
        public byte[] Data;
    }
}
