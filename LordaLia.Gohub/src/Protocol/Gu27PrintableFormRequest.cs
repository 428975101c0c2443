/*
 * Serializable request carrying one Id, set after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Gu27PrintableFormRequest
    {
        public Gu27PrintableFormRequest()
        {
        }

        public string Id;
    }
}
