/*
 * Adapts a request/response function to the CryptoLib2 transport interfaces. Send calls collect
 * outgoing bytes in memory. The first Receive after them passes the whole buffer to the Translator
 * and then serves the response from a stream.
 */
namespace LordaLia.Gohub.Client.Core {
	using System.IO;

	using TransportError = LordaLia.CryptoLib2.TransportError;

	class RequestorTransport : LordaLia.CryptoLib2.ITransport, LordaLia.CryptoLib2.ISender, LordaLia.CryptoLib2.IReceiver
	{
		public delegate byte[] Translator(byte[] request);

		private Translator _Translate;
		private MemoryStream _stream;
		private bool _sending = false;

		public RequestorTransport(Translator translator) {
			_Translate = translator;
		}

		#region ISender и IReceiver Members

		public void Send(byte[] data, uint offset, uint size)
		{
			// The first Send after a Receive disposes the previous response stream and starts a
			// fresh buffer.
			if (!_sending)
				using  (_stream) 
				{
					_sending = true;
					_stream = new MemoryStream ();
				}
            
			_stream.Write(data, (int)offset, (int)size);
		}

		/// <summary>
		/// Получает входящее сообщение из транспортного уровня
		/// </summary>
		/// <returns>Возвращает сколько получено байт</returns>
		public uint Receive(byte[] data, uint offset, uint size)
		{
			if	(_sending) 
				using (MemoryStream request = _stream) 
				{
					_sending = false;
					byte[] response = _Translate(_stream.ToArray());
					_stream = new MemoryStream(response);
				}

			return (uint)_stream.Read(data, (int)offset, (int)size);
		}
        #endregion
    }
}
