/*
 * Serializable response with Id, Revision and Status plus error and warning text fields.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class SendDocumentResponse
  {
    public SendDocumentResponse() { }

    public string Id;
    public int Revision;
    public DocumentStatus Status;
    public string ASClientErrorText;
    public string ASClientWarningText;
  }
}
