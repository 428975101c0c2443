/*
 * Answer to an inform services document query. It holds nullable metadata, so absent values stay
 * null, and the file and XML bodies as byte arrays; IsEmpty is a plain bool that defaults to
 * false.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryDocInformServicesResponse
    {
        public ulong? Id;
        public ulong? Revision;
        public string Comment;
        public DateTime? CreatedDate;
        public string CreatingType;
        public DateTime? DocDate;
        public byte[] FileBody;
        public string FileName;
        public byte[] FileBodyXML;
        public bool IsEmpty;
    }
}
