/*
 * Serializable request holding a single attachment Id set by its constructor.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class AttachmentRequest
  {
    public AttachmentRequest(string id)
    {
      Id = id;
    }

    public string Id;
  }
}
