/*
 * Serializable exception whose message is the wrapped exception's full ToString text, type and
 * stack trace included; the protected constructor restores it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
  public class TranslatedException : ApplicationException
  {
    public TranslatedException() { }
    public TranslatedException(Exception ex) : base(ex.ToString()) { }
    protected TranslatedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
