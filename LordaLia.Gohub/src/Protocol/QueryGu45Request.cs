/*
 * Gives two ways to ask for a GU-45 document: by its string Id, or by registration_esr,
 * registration_num and registration_date, all of them strings.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryGu45Request
    {
        public string Id;
    }

    [Serializable]
    public class QueryGu45Request_ByNumber
    {
        public string registration_esr;
        public string registration_num;
        public string registration_date;
    }
}
