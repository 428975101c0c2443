/*
 * Serializable request carrying one document Id, assigned after construction.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
	[Serializable]
	public class DocumentPrintableFormRequest
	{
		public DocumentPrintableFormRequest()
		{
		}

		public string Id;
	}
}
