/*
 * Serializable request with DocId, raw Bytes and an optional ReceiverName, all set after
 * construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class SendArrivedGu27Request
    {
        public SendArrivedGu27Request() { }

        public string DocId;
        public byte[] Bytes;
        public string ReceiverName; // optional
    }
}
