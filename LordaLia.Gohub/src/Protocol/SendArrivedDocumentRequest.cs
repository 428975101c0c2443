/*
 * Serializable request carrying a DocId and raw Bytes; ReceiverName and AdInfo may stay null.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class SendArrivedDocumentRequest
  {
      public SendArrivedDocumentRequest() { }

    public string DocId;
    public byte[] Bytes;
    public string ReceiverName; // optional
    public ArrivedDocumentAdditionalInfo AdInfo; // optional
  }
}
