/*
 * One GU-45 document as returned: its Id, Revision, Gu45Status and the document bytes in Data.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryGu45Response
    {
        public string Id;
        public ulong Revision;
        public Gu45Status Status;
        public byte[] Data;
    }
}
