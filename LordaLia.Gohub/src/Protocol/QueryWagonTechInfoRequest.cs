/*
 * Asks for wagon tech info by a single string Id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryWagonTechInfoRequest
    {
        public string Id;
    }
}
