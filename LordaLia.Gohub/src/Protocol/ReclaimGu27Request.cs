/*
 * Serializable request that identifies one record by Gu27Id, which its only constructor sets.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class ReclaimGu27Request
    {
        public ReclaimGu27Request(string gu27Id)
        {
            Gu27Id = gu27Id;
        }

        public string Gu27Id;
    }
}
