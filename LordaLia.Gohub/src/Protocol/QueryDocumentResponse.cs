/*
 * Serializable response with the same fields as GetDocumentInfoResponse plus a separate
 * DocumentData byte array.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class QueryDocumentResponse
  {
    public QueryDocumentResponse()
    {
    }

    public string Id;
    public int Revision;
    public DocumentStatus Status;
    public byte[] Data;
    public string[] Attachments;
    public byte[] DocumentData;
    public DocumentAdditionalInfo AdInfo;
  }
}
