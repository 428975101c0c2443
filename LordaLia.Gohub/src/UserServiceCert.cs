/*
 * Serializable holder of certificate bytes and a password, kept in a private struct so Clear can
 * reset both at once.
 */
using System;

namespace LordaLia.Gohub
{
	[Serializable]
	public class UserServiceCert
	{
		[Serializable]
		private struct Fields
		{
			public byte[] uzCert;

			public string uzPswd;
		}

		public byte[] UzerCert { get { return _fields.uzCert; } }

		public string UzPswd { get { return _fields.uzPswd; } }

		Fields _fields;

		public UserServiceCert(byte[] uzCert, string uzPswd)
		{
			_fields.uzCert = uzCert;
			_fields.uzPswd = uzPswd;
		}
		/// <summary>
		/// Replaces the struct with its default, so both properties then return null.
		/// </summary>
		public void Clear()
        {
            _fields = new Fields();
        }
	}
}
