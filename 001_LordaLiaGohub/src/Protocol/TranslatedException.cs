using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class TranslatedException : ApplicationException
  {
    public TranslatedException() { }
    public TranslatedException(Exception ex) : base(ex.ToString()) { }
  }
}
