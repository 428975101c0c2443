/*
 * Serializable request carrying one Id, assigned once by its constructor.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
  [Serializable]
	public class AttachmentWithUserDataRequest
  {
		public AttachmentWithUserDataRequest(string id)
    {
      Id = id;
    }
    public string Id;
  }
}
