/*
 * Wraps a crypto server session that answers certificate-authority requests given as byte arrays.
 * Either constructor creates the session through a short-lived CryptoSystem. Each uses the
 * CAServer setting, the Certificates folder next to the assembly, and proxy parameters taken from
 * the settings or from the caller. HandleCARequest feeds the request through an in-memory
 * Transport and returns whatever the session wrote back, and Dispose releases the session.
 */
using System;
using System.Reflection;
using LordaLia.Gohub.Service.Properties;
using System.IO;
using LordaLia.CryptoLib2;

namespace LordaLia.Gohub.Service
{
    public class Crypto : IDisposable
    {
        #region Types
        /// <summary>
        /// Реализует интерфейс ITransport для работы с памятью.
        /// </summary>
        private class Transport : ITransport, IDisposable
        {
            #region Fields
            private MemoryStream _input;
            private MemoryStream _output;
            #endregion

            #region  Constructor
            public Transport(Byte[] inputBytes)
            {
                _input = new MemoryStream(inputBytes);
                _output = new MemoryStream();
            }
            #endregion

            #region Properties
            /// <summary>
            /// Returns a copy of everything written through Send so far.
            /// </summary>
            public Byte[] OutputBytes { get { return _output.ToArray(); } }
            #endregion

            #region ITransport Members
            public void Send(Byte[] data, UInt32 offset, UInt32 size)
            {
                _output.Write(data, (Int32)offset, (Int32)size);
            }

            public UInt32 Receive(Byte[] data, UInt32 offset, UInt32 size)
            {
                // Returns 0 once the whole request has been read, which is how the session sees
                // the end of input.
                return (UInt32)_input.Read(data, (Int32)offset, (Int32)size);
            }

            public void Dispose()
            {
                // The using statements capture both streams before the fields are nulled, so the
                // streams are still disposed.
                using (_input)
                using (_output)
                {
                    _input = null;
                    _output = null;
                }
            }
            #endregion
        }
        #endregion

        #region Fields
        private CryptoSession _cryptoServer;
        #endregion

        #region Constructors
        public Crypto()
        {
            try
            {
                // The CryptoSystem is disposed right after the session is created; only the
                // session is kept. On failure the object disposes itself and rethrows.
                using (CryptoSystem cryptoSystem = new CryptoSystem())
                {
                    _cryptoServer = cryptoSystem.CreateServer(Properties.Settings.Default.CAServer, InstallationDir.FullName,
                        new ProxyServerParameters(Properties.Settings.Default.ProxyServerHost, Properties.Settings.Default.ProxyServerPort, Properties.Settings.Default.ProxyServerUser, Properties.Settings.Default.ProxyServerPassword),
                        CertificateValidationMode.Default
                    );
                }
            }
            catch { using (this) { throw; }; }
        }

        /// <summary>
        /// Same as the parameterless constructor, but the proxy parameters come from the caller
        /// instead of the settings.
        /// </summary>
        public Crypto(String ProxyServerHost, Int32 ProxyServerPort, String ProxyServerUser, String ProxyServerPassword)
        {
            try
            {
                using (CryptoSystem cryptoSystem = new CryptoSystem())
                {
                    _cryptoServer = cryptoSystem.CreateServer(Properties.Settings.Default.CAServer, InstallationDir.FullName,
                        new ProxyServerParameters(ProxyServerHost, ProxyServerPort, ProxyServerUser, ProxyServerPassword),
                        CertificateValidationMode.Default
                        );
                }
            }
            catch { using (this) { throw; } }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Points to the Certificates subfolder of the directory that holds the executing assembly;
        /// it is passed to CreateServer as the installation directory.
        /// </summary>
        private DirectoryInfo InstallationDir
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                String serviceDir = Path.GetDirectoryName(assembly.Location);
                String certsDir = Path.Combine(serviceDir, "Certificates");
                return new DirectoryInfo(certsDir);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Осуществляет обработку входящих запросов.
        /// </summary>
        /// <param name="requestBytes">Входящий запрос в виде байтового массива.</param>
        /// <returns>Ответ в виде байтового массива.</returns>
        public Byte[] HandleCARequest(Byte[] requestBytes)
        {
            // Each call uses a fresh Transport, so requests never share buffers; the response is
            // copied out before the Transport is disposed.
            using (Transport transport = new Transport(requestBytes))
            {
                _cryptoServer.AcceptRequest(transport);
                return transport.OutputBytes;
            }
        }

        /// <summary>
        /// Освобождает ресурсы, участвующие в криптогрфических операциях.
        /// </summary>
        public void Dispose() { using (_cryptoServer) { _cryptoServer = null; } }
        #endregion
    }

}
