/*
 * Reply to sending a GU-46 agreement, giving its Id, its Revision and its Gu46Status.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class SendGu46Response
    {
        public string Id;
        public ulong Revision;
        public Gu46Status Status;
    }
}
