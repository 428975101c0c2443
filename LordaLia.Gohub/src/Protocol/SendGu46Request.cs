/*
 * Carries a GU-46 agreement to send: its Id, content Bytes, signer name, payer code and payer
 * name. Its one constructor takes all five values, so there is no parameterless form.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class SendGu46Request
    {
        /// <summary>
        /// Each argument is stored as given. signerName_optional lands in SignerName, so a null
        /// name stays null, and no argument is checked.
        /// </summary>
        public SendGu46Request(string id, byte[] bytes, string signerName_optional, string payerCode, string payerName)
        {
            Id = id;
            Bytes = bytes;
            SignerName = signerName_optional;
            PayerCode = payerCode;
            PayerName = payerName;
        }

        public string Id;
        public byte[] Bytes;
        public string SignerName;
        public string PayerCode;
        public string PayerName;
    }
}
