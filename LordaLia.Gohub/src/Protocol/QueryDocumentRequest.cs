/*
 * Serializable request with one Id field set after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class QueryDocumentRequest
  {
    public QueryDocumentRequest() { }
    public string Id;
  }
}
