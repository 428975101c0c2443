/*
 * Asks to reject the GU-46 agreement with the given string Id.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class RejectGu46Request
    {
        public string Id;
    }
}
