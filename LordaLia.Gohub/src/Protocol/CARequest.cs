/*
 * Serializable request that carries a raw byte array given to its constructor.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class CARequest
  {
    public CARequest(byte[] bytes)
    {
      Bytes = bytes;
    }

    public byte[] Bytes;
  }
}
