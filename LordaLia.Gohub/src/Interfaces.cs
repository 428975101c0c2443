namespace LordaLia.Gohub {
    using System;
    using System.IO;

    /// <summary>
    /// Соединение, по потоку которого передаются пакеты
    /// </summary>
    public interface IConnection : IDisposable {
        Stream Stream { get; }
    }

    /// <summary>
    /// Слушатель, ожидающий входящие соединения
    /// </summary>
    public interface IConnectionListener {
        IConnection WaitConnection();
        void CancelWaiting();
    }

    /// <summary>
    /// Writes encoded bytes to a stream and reads them back
    /// </summary>
    public interface ITransmitter {
        void Write(byte[] bytes, Stream output);
        byte[] Read(Stream input);
    }

    /// <summary>
    /// Turns an object into bytes and back
    /// </summary>
    public interface IEncoder {
        byte[] Encode(object item);
        object Decode(byte[] bytes);
    }

    /// <summary>
    /// Writes an object to a stream and reads it back
    /// </summary>
    public interface ISerializer {
        void Serialize(object item, Stream stream);
        object Deserialize(Stream stream);
    }

    /// <summary>
    /// Sends and receives one object at a time
    /// </summary>
    public interface ICommutator {
        void Send(object item);
        object Receive();
    }
}
