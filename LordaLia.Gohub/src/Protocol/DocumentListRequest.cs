/*
 * Serializable request with the same Revision and Filter fields as DocumentChangesRequest.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class DocumentListRequest
  {
    public DocumentListRequest()
    {
    }

    public int Revision;
    public DocumentListFilter Filter;
  }
}
