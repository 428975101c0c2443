/*
 * Serializable request pairing a document Id with an integer EpdVersion.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class GetDocumentDataRequest
  {
    public GetDocumentDataRequest()
    {
    }

    public string Id;
    public int EpdVersion;
  }
}
