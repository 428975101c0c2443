/*
 * Asks for the EData tied to one attachment, named by its long AttachmentId.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    [Serializable]
    public class QueryEDataForCoverDocRequest
    {
        public long AttachmentId;
    }
}
