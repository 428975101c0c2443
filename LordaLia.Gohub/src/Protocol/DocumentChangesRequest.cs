/*
 * Serializable request holding a Revision number and a DocumentListFilter, both set after
 * construction.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class DocumentChangesRequest
  {
    public DocumentChangesRequest()
    { }

    public int Revision;
    public DocumentListFilter Filter;
  }
}
