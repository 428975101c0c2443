namespace LordaLia.Gohub {
    using System.IO;

    /// <summary>
    /// Sends and receives objects over a stream with a serializer
    /// </summary>
    public class Commutator : ICommutator {
        private ISerializer _Serializer;
        private Stream _Stream;

        public Commutator(ISerializer serializer, Stream stream) {
            _Serializer = serializer;
            _Stream = stream;
        }

        public void Send(object item) {
            _Serializer.Serialize(item, _Stream);
            _Stream.Flush();
        }

        public object Receive() {
            return _Serializer.Deserialize(_Stream);
        }
    }
}
