/*
 * Serializable request pairing an Id with an integer Gu27Version, both set after construction.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class GetGu27DataRequest
    {
        public GetGu27DataRequest()
        {
        }

        public string Id;
        public int Gu27Version;
    }
}
