/*
 * Serializable request naming one attachment by Id, set through its constructor.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class DeleteAttachmentRequest
  {
    public DeleteAttachmentRequest(string id)
    {
      Id = id;
    }

    public string Id;
  }
}
