/*
 * Asks for one EData record by its string Id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryEDataRequest
    {
        public string Id;
    }
}
