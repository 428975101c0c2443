/*
 * Serializable request carrying one Id field, set after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Gu45PrintableFormRequest
    {
        public Gu45PrintableFormRequest()
        {
        }

        public string Id;
    }
}
