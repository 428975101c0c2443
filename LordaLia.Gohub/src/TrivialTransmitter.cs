namespace LordaLia.Gohub {
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Trivial transmitter that uses BinaryFormatter under the hood
    /// </summary>
    public class TrivialTransmitter : ITransmitter {
        #region ITransmitter Members

        /// <summary>
        /// Reads bytes from the stream and writes them to transferred stream
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="output">Output stream</param>
        public void Write(byte[] bytes, Stream output) {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream inputStream = new MemoryStream(bytes)) {
                formatter.Serialize(output, formatter.Deserialize(inputStream));
            }
        }

        /// <summary>
        /// Reads bytes from the input stream and returns them
        /// </summary>
        /// <param name="input">Input stream</param>
        /// <returns>Bytes</returns>
        public byte[] Read(Stream input) {
            BinaryFormatter formatter = new BinaryFormatter { Binder = new ProtocolBinder() };
            using (MemoryStream outputStream = new MemoryStream()) {
                object o =  formatter.Deserialize(input);
                formatter.Serialize(outputStream, o);
                return outputStream.ToArray();
            }
        }
        #endregion
    }
}
