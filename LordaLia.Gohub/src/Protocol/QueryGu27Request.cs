/*
 * Serializable request with one Id field set after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryGu27Request
    {
        public QueryGu27Request() { }
        public string Id;
    }
}
