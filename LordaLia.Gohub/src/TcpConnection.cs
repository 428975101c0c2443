/*
 * Wraps a connected TcpClient as an IConnection exposing its NetworkStream, logging the remote
 * endpoint and local port on connect and on dispose.
 */
using System.Net.Sockets;
using System.IO;
using AEDO.Logging;

namespace LordaLia.Gohub
{
    public class TcpConnection : IConnection
    {
        TcpClient _tcpClient;
        NetworkStream _stream;

        /// <summary>
        /// The TcpClient(host, port) constructor connects before this object exists, so a failed
        /// connection throws and no TcpConnection is created.
        /// </summary>
        public TcpConnection(string host, int port)
            :this(new TcpClient(host, port))
        {
        }

        public TcpConnection(TcpClient tcpClient)
        {
            _tcpClient = tcpClient;
            _stream = tcpClient.GetStream();

            string suffix = null;
            if (_tcpClient != null && _tcpClient.Client != null)
            {
                suffix = " to Port: " + ((System.Net.IPEndPoint)_tcpClient.Client.LocalEndPoint).Port;
            }

            Log.Information("Connected: {0} {1}", _tcpClient.Client.RemoteEndPoint, suffix);
        }

        public Stream Stream { get { return _stream; } }

        public void Dispose()
        {
            string suffix = null;
            if (_tcpClient != null && _tcpClient.Client != null)
            {
                suffix = " from Port: " + ((System.Net.IPEndPoint)_tcpClient.Client.LocalEndPoint).Port;
            }
            Log.Information("Disconnected: {0} {1}", (_tcpClient != null && _tcpClient.Client != null ? _tcpClient.Client.RemoteEndPoint : null), suffix);

            // using captures the current values, so the fields can be nulled inside and both
            // objects are still disposed, stream first; a second Dispose sees nulls, which using
            // skips.
            using (_tcpClient)
            using (_stream)
            {
                _stream = null;
                _tcpClient = null;
            }
        }
    }
}
