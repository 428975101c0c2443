using System;

namespace LordaLia.Gohub.Client.Core.PdService
{
    /// <summary>
    /// Every message starts with the numeric code and its title, so the code can be read from logs
    /// without the exception object.
    /// </summary>
    public class ASClientException : ApplicationException
    {
        private ClientError.Code _code;

		/// <summary>
		/// Конструктор виключення з відповідним кодом помилки.
		/// </summary>
		/// <param name="code">Код помилки.</param>
        public ASClientException(ClientError.Code code)
			: base(Format(code))
		{
			_code = code;
		}

		/// <summary>
		/// Конструктор виключення з відповідним кодом помилки і внутрішнім виключенням.
		/// </summary>
		/// <param name="code">Код помилки.</param>
		/// <param name="innerException">Внутрішнє виключення.</param>
		public ASClientException(ClientError.Code code, Exception innerException)
			: base(Format(code), innerException)
		{
            _code = code;
		}

		/// <summary>
		/// Конструктор виключення з відповідним кодом помилки і описом проблеми.
		/// </summary>
		/// <param name="code">Код помилки.</param>
		/// <param name="description">Опис помилки.</param>
		public ASClientException(ClientError.Code code, string description)
			: base(Format(code) + " -- " + description)
		{
            _code = code;
		}

		/// <summary>
		/// Конструктор виключення з відповідним кодом помилки, описом проблеми та внутрішнім виключенням.
		/// </summary>
		/// <param name="code">Код помилки.</param>
		/// <param name="description">Опис помилки.</param>
		/// <param name="innerException">Внутрішнє виключення.</param>
		public ASClientException(ClientError.Code code, string description, Exception innerException)
			: base(Format(code) + " -- " + description, innerException)
		{
			_code = code;
		}

        /// <summary>
        /// Код помилки.
        /// </summary>
		public ClientError.Code Code
		{
			get { return _code; }
		}

		/// <summary>
		/// For example, code 5 yields "Gohub client error [5] -- " followed by the title for that
		/// code.
		/// </summary>
		private static string Format(ClientError.Code code)
		{
			return String.Format("Gohub client error [{0}] -- {1}", (int)code, ClientError.GetTitle(code));
		}
    }
}
