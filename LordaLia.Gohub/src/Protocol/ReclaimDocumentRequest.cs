/*
 * Serializable request naming one document by DocId, set through its constructor.
 */
using System;
using LordaLia.Gohub.Protocol;

namespace LordaLia.Gohub.Protocol
{
	[Serializable]
	public class ReclaimDocumentRequest
	{
		public ReclaimDocumentRequest(string docId)
		{
			DocId = docId;
		}

		public string DocId;
	}
}
