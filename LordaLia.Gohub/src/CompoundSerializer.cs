namespace LordaLia.Gohub {
    using System.IO;

    /// <summary>
    /// Class that represents both encoder and transmitter
    /// </summary>
    public class CompoundSerializer : ISerializer {
        private IEncoder _Encoder;
        private ITransmitter _Transmitter;

        /// <summary>
        /// Initializes object
        /// </summary>
        /// <param name="encoder">Encoder</param>
        /// <param name="transmitter">Transmitter</param>
        public CompoundSerializer(IEncoder encoder, ITransmitter transmitter) {
            _Encoder = encoder;
            _Transmitter = transmitter;
        }

        #region ISerializer Members

        /// <summary>
        /// Serializes object and writes bytes to stream
        /// </summary>
        /// <param name="item">Object to be serialized</param>
        /// <param name="stream">Output stream</param>
        public void Serialize(object item, Stream stream) {
            _Transmitter.Write(_Encoder.Encode(item), stream);
        }

        /// <summary>
        /// Reads bytes from stream and deserializes object
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <returns>Deserialized object</returns>
        public object Deserialize(Stream stream) {
            return _Encoder.Decode(_Transmitter.Read(stream));
        }
        #endregion
    }
}
