/*
 * Reply to an FDU-92 rejection, giving the notice's Id, its Revision and its Fdu92Status.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class RejectFdu92Response
    {
        public string Id;
        public ulong Revision;
        public Fdu92Status Status;
    }
}
