/*
 * Serializable request carrying month, login and password, all plain strings.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class OrderMPRequest
    {
        public string month;
        public string login;
        public string password;
    }
}
