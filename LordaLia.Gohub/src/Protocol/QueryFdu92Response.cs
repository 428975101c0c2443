/*
 * Serializable response with Id, an unsigned 64-bit Revision, an Fdu92Status and raw Data.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class QueryFdu92Response
  {
    public QueryFdu92Response()
    {
    }

    public string Id;
    public UInt64 Revision;
    public Fdu92Status Status;
    public byte[] Data;
  }
}
