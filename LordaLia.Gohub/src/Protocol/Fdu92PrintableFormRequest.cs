/*
 * Serializable request carrying one Id field, assigned after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class Fdu92PrintableFormRequest
    {
        public Fdu92PrintableFormRequest()
        {
        }

        public string Id;
    }
}
