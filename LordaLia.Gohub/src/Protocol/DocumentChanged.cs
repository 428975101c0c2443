/*
 * Serializable notice pairing a document Id with its Revision number and Treatment text.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class DocumentChanged
  {
    public DocumentChanged()
    {  }

    public string Id;
    public int Revision;
    public string Treatment;
  }
}
