/*
 * Builds a WCF client channel to an IInformService endpoint, authenticated with the user
 * certificate over a transport-secured WSHttpBinding, and carries the given ticket server client
 * in a TicketHandlerEndpointBehavior. The endpoint address is the URI passed to the constructor,
 * or the UtlcHubServiceUri application setting when that argument is null. Any exception during
 * setup is logged and not rethrown. In that case UtlcHubService stays null and callers receive an
 * object without a channel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Security.Cryptography.X509Certificates;
using LordaLia.TicketServer.Client;
using System.ServiceModel.Description;
using AEDO.Logging;
using Reporter.Client.Interface;

namespace LordaLia.Gohub.Service
{
    internal class UtlcHubServiceCommutator {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="userCert">Сертификат пользователя</param>
        /// <param name="instanceCert">Сертификат экземпляра</param>
        /// <param name="TicketServerClientInstance">Ссылка на заранее проинициализированный
        /// клиент билетов. Пока в служба нет выделенного ini файла, чтобы это
        /// сделать самой</param>
        /// <param name="port">Идетнификатор подключения</param>
        public UtlcHubServiceCommutator(X509Certificate2 userCert, X509Certificate2 instanceCert
            , TicketServerClient TicketServerClientInstance, string port, string utlcHubServiceUri) {
            try {
                // In this format string {1} is the port and {0} is the certificate subject. A null
                // userCert fails here and is handled by the catch below.
                Log.Information(String.Format("Port: {1}.\n\tInit UtlcHubService for\n\t{0}", userCert.Subject, port));
                var uzWsHttpBinding = InitBindingWithCert();
                var ds_ticket = new TicketHandlerEndpointBehavior();
                ds_ticket.TicketServerClient = TicketServerClientInstance;
                InitUtlcHubService(userCert, ds_ticket, uzWsHttpBinding, utlcHubServiceUri);
                Log.Information("Port: {0}. Init UtlcHubService is done", port);
            }
            catch (Exception e) {
                // The exception is only logged. The object is still created, and UtlcHubService
                // keeps its default null.
                Log.Error(String.Format("Port: {1}.\n\tInit UtlcHubService is fail: {0}", e.ToString(), port));
            }
        }

        /// <summary>
        /// Set only when InitUtlcHubService finishes, and null otherwise.
        /// </summary>
        public IInformService UtlcHubService { get; private set; }

        private void InitUtlcHubService(X509Certificate2 userCert
            , TicketHandlerEndpointBehavior ticket, WSHttpBinding binding, string utlcHubServiceUri) {
            // The factory gets only the binding. The address is chosen below, when the channel is
            // created.
            var cf = new ChannelFactory<IInformService>(binding);
            var credentials = cf.Endpoint.Behaviors.Find<ClientCredentials>();
            // The service certificate must chain to a trusted root, and its revocation is checked
            // online, so calls can fail when the revocation list cannot be reached.
            credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;
            credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.Online;
            credentials.ClientCertificate.Certificate = userCert;
            // The behavior is added before CreateChannel, which opens the factory. From then on,
            // every channel it creates carries the ticket handling.
            cf.Endpoint.Behaviors.Add(ticket);

            // Only null falls back to the setting. An empty string is not treated as missing, so
            // EndpointAddress fails to parse it and the constructor logs the exception.
            if (utlcHubServiceUri != null)
                UtlcHubService = cf.CreateChannel(new EndpointAddress(utlcHubServiceUri));
            else { 
                UtlcHubService = cf.CreateChannel(new EndpointAddress(Properties.Settings.Default.UtlcHubServiceUri));
            }

        }

        /// <summary>
        /// Timeouts are 10 minutes each, and messages can be up to 100 MiB, which is 104,857,600
        /// bytes. String content is limited to 1,048,575 characters (1 MiB minus one), and reader
        /// depth to 64.
        /// </summary>
        static WSHttpBinding InitBindingWithCert() {
            var ret = new WSHttpBinding(SecurityMode.Transport) {
                CloseTimeout = System.TimeSpan.FromMinutes(10),
                OpenTimeout = System.TimeSpan.FromMinutes(10),
                ReceiveTimeout = System.TimeSpan.FromMinutes(10),
                SendTimeout = System.TimeSpan.FromMinutes(10),
                HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard,
                MaxBufferPoolSize = 10 * 1024 * 1024,
                MaxReceivedMessageSize = 100 * 1024 * 1024,
                UseDefaultWebProxy = true,
                ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas {
                    MaxDepth = 64,
                    MaxStringContentLength = 1 * 1024 * 1024 - 1,
                    MaxArrayLength = 100 * 1024 * 1024,
                    MaxBytesPerRead = 4096,
                    MaxNameTableCharCount = 163840
                },
            };
            ret.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            // Under SecurityMode.Transport the client certificate is presented in the TLS
            // handshake. The Message credential type matters only in modes that use message
            // security.
            ret.Security.Message.ClientCredentialType = MessageCredentialType.Certificate;

            return ret;
        }
    }
}
