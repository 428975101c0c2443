/*
 * Serializable request carrying raw Bytes and a SignerName, whose constructor parameter is marked
 * as optional.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class SendGu27Request
    {
        public SendGu27Request(byte[] bytes, string signerName_optional)
        {
            Bytes = bytes;
            SignerName = signerName_optional;
        }

        public byte[] Bytes;
        public string SignerName;
    }
}
