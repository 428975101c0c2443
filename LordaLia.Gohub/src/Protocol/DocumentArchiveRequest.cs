/*
 * Serializable request whose public Id field is set after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class DocumentArchiveRequest
  {
    public DocumentArchiveRequest()
    {
    }

    public string Id;
  }
}
