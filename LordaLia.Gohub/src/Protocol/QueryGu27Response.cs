/*
 * Serializable response with Id, integer Revision, Gu27Status and two byte arrays, Data and
 * DocumentData.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryGu27Response
    {
        public QueryGu27Response()
        {
        }

        public string Id;
        public int Revision;
        public Gu27Status Status;
        public byte[] Data;
        public byte[] DocumentData;
    }
}
