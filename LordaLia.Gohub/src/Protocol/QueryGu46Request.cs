/*
 * Gives two ways to ask for a GU-46 agreement: by string Id, or by registration_esr and
 * registration_num, with no date field here.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryGu46Request
    {
        public string Id;
    }

    [Serializable]
    public class QueryGu46Request_ByNumber
    {
        public string registration_esr;
        public string registration_num;
    }
}
