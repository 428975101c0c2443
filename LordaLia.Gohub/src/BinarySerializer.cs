/*
 * Writes objects to a stream with BinaryFormatter and reads them back through ProtocolBinder, so
 * only types that binder accepts are rebuilt; writing checks no types.
 */
namespace LordaLia.Gohub {
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Serializer that uses BinaryFormatter over the stream
    /// </summary>
    public class BinarySerializer : ISerializer {
        public void Serialize(object item, Stream stream) {
            new BinaryFormatter().Serialize(stream, item);
        }

        public object Deserialize(Stream stream) {
            return new BinaryFormatter { Binder = new ProtocolBinder() }.Deserialize(stream);
        }
    }
}
