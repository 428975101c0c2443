using System;

namespace LordaLia.Gohub.Protocol
{
  /// <summary>
  /// The constructor sets Bytes, SignerName and Attachments. AdInfo is not set here and stays null
  /// until assigned.
  /// </summary>
  [Serializable]
  public class SendDocumentRequest
  {
    public SendDocumentRequest(byte[] bytes, string signerName_optional, string[] attachments)
    {
      Bytes = bytes;
      SignerName = signerName_optional;
      Attachments = attachments;
    }

    public byte[] Bytes;
    public string SignerName;
    public string[] Attachments;
    public DocumentAdditionalInfo AdInfo;// ввести информацию о вагонеоборудовании и предприятии, на котором установлено вагонеоборудование
  }
}
