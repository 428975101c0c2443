/*
 * Asks to reject the FDU-92 notice with the given string Id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class RejectFdu92Request
    {
        public string Id;
    }
}
