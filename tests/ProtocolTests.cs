/*
 * Round-trip tests for the wire protocol. One sends a QueryDocumentRequest over a real loopback
 * TCP connection through Commutator and BinarySerializer, and checks the reply that a background
 * task sends back. The other writes objects through CompoundSerializer, using a BinaryFormatter
 * encoder and TrivialTransmitter, into a MemoryStream and reads them back; a Uri is expected to
 * fail only when it is read.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using LordaLia.Gohub;
using LordaLia.Gohub.Protocol;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void RequestAndReplyCrossTcpConnectionThroughCommutator()
    {
        int port = FreePort();
        using (var listener = new TcpConnectionListener(port))
        {
            // The server side runs on a task because WaitConnection blocks until the client below
            // connects.
            var server = Task.Run(() =>
            {
                using (IConnection connection = listener.WaitConnection())
                {
                    ICommutator commutator = new Commutator(new BinarySerializer(), connection.Stream);
                    var request = (QueryDocumentRequest)commutator.Receive();
                    commutator.Send(new QueryDocumentResponse { Id = request.Id, Status = DocumentStatus.Registered, Data = new byte[] { 1, 2 } });
                }
            });
            using (IConnection client = new TcpConnection("127.0.0.1", port))
            {
                ICommutator commutator = new Commutator(new BinarySerializer(), client.Stream);
                commutator.Send(new QueryDocumentRequest { Id = "42" });
                var reply = Assert.IsType<QueryDocumentResponse>(commutator.Receive());
                Assert.Equal("42", reply.Id);
                Assert.Equal(DocumentStatus.Registered, reply.Status);
                Assert.Equal(new byte[] { 1, 2 }, reply.Data);
            }
            // Waits at most 10 seconds for the server side; an exception there would surface
            // through Wait and fail the test.
            Assert.True(server.Wait(10000));
        }
    }

    [Fact]
    public void CompoundSerializerRoundTripsThroughTrivialTransmitter()
    {
        var serializer = new CompoundSerializer(new FormatterEncoder(), new TrivialTransmitter());
        var stream = new MemoryStream();
        serializer.Serialize(new QueryDocumentRequest { Id = "7" }, stream);
        // Rewinds so Deserialize reads what Serialize has just written.
        stream.Position = 0;
        var back = Assert.IsType<QueryDocumentRequest>(serializer.Deserialize(stream));
        Assert.Equal("7", back.Id);
        // A type the protocol doesn't send is refused, not built.
        stream = new MemoryStream();
        // Writing the Uri succeeds; the refusal is expected only when it is read back.
        serializer.Serialize(new Uri("https://localhost/GoBridge"), stream);
        stream.Position = 0;
        Assert.Throws<SerializationException>(() => serializer.Deserialize(stream));
    }

    internal static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port; the listener is stopped at once so the
        // test can bind that port itself.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Encodes with BinaryFormatter, the form TrivialTransmitter carries.</summary>
    class FormatterEncoder : IEncoder
    {
        /// <summary>
        /// Encodes the whole object graph into one byte array.
        /// </summary>
        public byte[] Encode(object item)
        {
            var output = new MemoryStream();
            new BinaryFormatter().Serialize(output, item);
            return output.ToArray();
        }

        /// <summary>
        /// Decodes with no Binder set, so this class itself restricts no types.
        /// </summary>
        public object Decode(byte[] bytes) { return new BinaryFormatter().Deserialize(new MemoryStream(bytes)); }
    }
}
