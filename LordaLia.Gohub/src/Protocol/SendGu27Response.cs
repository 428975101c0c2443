/*
 * Serializable response with Id, integer Revision and a Gu27Status.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class SendGu27Response
    {
        public SendGu27Response() { }

        public string Id;
        public int Revision;
        public Gu27Status Status;
    }
}
