/*
 * Serializable request whose only content is a raw Bytes array.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class GetDocumentInfoRequest
  {
    public GetDocumentInfoRequest()
    {
    }

    public byte[] Bytes;
  }


}
