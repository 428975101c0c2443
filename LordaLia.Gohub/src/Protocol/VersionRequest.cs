/*
 * Serializable request carrying one Version string set by its constructor.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class VersionRequest
  {
    public VersionRequest(string version)
    {
      Version = version;
    }

    public string Version;
  }
}
