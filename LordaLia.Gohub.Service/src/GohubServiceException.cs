/*
 * Service exception whose message always starts with a fixed prefix, optionally followed by the
 * caller's text and the inner exception's full text.
 */
using System;
using System.Text;

namespace LordaLia.Gohub.Service
{
	/// <summary>
	/// Исключения, специфичные для Gohub Service.
	/// </summary>
	[Serializable]
	public class GohubServiceException : ApplicationException
	{
		#region Constructor
		public GohubServiceException() : this(null) { }
		public GohubServiceException(String message) : this(message, null) { }
		public GohubServiceException(String message, Exception innerException) : base(FormatMessage(message, innerException)) { }
		#endregion

        #region Methods
        /// <summary>
        /// For message "timeout" with an inner exception, the result is the prefix, " -- timeout",
        /// a line break and the inner exception's ToString(); with both arguments null, only the
        /// prefix remains.
        /// </summary>
        private static String FormatMessage(String message, Exception innerException)
		{
			StringBuilder result = new StringBuilder("LordaLia Gohub service Error.");

			if (message != null) result.Append(" -- " + message);
			if (innerException != null)
			{
				result.AppendLine();
				result.Append(innerException.ToString());
			}

			return result.ToString();
		}
		#endregion
	}
}
