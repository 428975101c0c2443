/*
 * Serializable response giving a document's Id, Revision, Status, raw Data, Attachments string
 * array and optional AdInfo.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class GetDocumentInfoResponse
  {
    public GetDocumentInfoResponse()
    {
    }

    public string Id;
    public int Revision;
    public DocumentStatus Status;
    public byte[] Data;
    public string[] Attachments;
    public DocumentAdditionalInfo AdInfo;
  }
}
