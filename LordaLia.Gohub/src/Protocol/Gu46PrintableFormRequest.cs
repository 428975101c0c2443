/*
 * Serializable request with a single Id field, set after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Gu46PrintableFormRequest
    {
        public Gu46PrintableFormRequest()
        {
        }

        public string Id;
    }
}
