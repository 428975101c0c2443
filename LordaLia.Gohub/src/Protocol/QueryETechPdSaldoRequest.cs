/*
 * Serializable request with no fields; the type alone carries the request.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
	[Serializable]
	public class QueryETechPdSaldoRequest
	{
		public QueryETechPdSaldoRequest()
		{
		}
	}
}
