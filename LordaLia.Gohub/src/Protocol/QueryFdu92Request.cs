/*
 * Two serializable requests: one selects a record by Id, the other by a registration_esr and
 * registration_num string pair.
 */
using System;
using System.Security.AccessControl;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryFdu92Request
    {
        public string Id;
    }

    [Serializable]
    public class QueryFdu92Request_ByNumber
    {
        public string registration_esr;
        public string registration_num;
    }
}
