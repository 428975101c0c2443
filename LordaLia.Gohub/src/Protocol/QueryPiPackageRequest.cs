/*
 * Asks for one PI package by its string Id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryPiPackageRequest
    {
        public string Id;
    }
}
