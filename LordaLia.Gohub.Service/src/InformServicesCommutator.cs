/*
 * Builds a WCF client channel to the IInfoDocService endpoint whose address comes from the
 * UZInformServicesServiceUri application setting. The constructor creates a transport-secured
 * WSHttpBinding, attaches a TicketHandlerEndpointBehavior that carries the given ticket server
 * client, and authenticates with the user certificate. Any exception during setup is logged and
 * not rethrown, so after a failure InformServicesUZ stays null and callers see a constructed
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

namespace LordaLia.Gohub.Service {
    public class InformServicesCommutator {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="userCert">Сертификат пользователя</param>
        /// <param name="instanceCert">Сертификат экземпляра</param>
        /// <param name="TicketServerClientInstance">Ссылка на заранее проинициализированный
        /// клиент билетов. Пока в служба нет выделенного ini файла, чтобы это
        /// сделать самой</param>
        public InformServicesCommutator(X509Certificate2 userCert, X509Certificate2 instanceCert
            , TicketServerClient TicketServerClientInstance, string port) {
            try {
                // In this format string {1} is the port and {0} is the certificate subject. A null
                // userCert fails here and is handled by the catch below.
                Log.Information(String.Format("Port: {1}.\n\tInit informServices for\n\t{0}", userCert.Subject, port));
                var uzWsHttpBinding = InitBindingWithCert();
                var ds_ticket = new TicketHandlerEndpointBehavior();
                ds_ticket.TicketServerClient = TicketServerClientInstance;
                InitInformServicesUZ(userCert, ds_ticket, uzWsHttpBinding);
                Log.Information("Port: {0}. Init informServices is done", port);
            }
            catch (Exception e) {
                // The exception is only logged. The object is still created, and InformServicesUZ
                // keeps its default null.
                Log.Error(String.Format("Port: {1}.\n\tInit informServices is fail: {0}", e.ToString(), port));
            }
        }

        /// <summary>
        /// Set only when InitInformServicesUZ finishes, and null otherwise.
        /// </summary>
        public IInfoDocService InformServicesUZ { get; private set; }

        private void InitInformServicesUZ(X509Certificate2 userCert
            , TicketHandlerEndpointBehavior ticket, WSHttpBinding binding) {
            // The factory gets only the binding. The address is supplied later, when CreateChannel
            // is called.
            var cf = new ChannelFactory<IInfoDocService>(binding);
            var credentials = cf.Endpoint.Behaviors.Find<ClientCredentials>();
            // The service certificate must chain to a trusted root, and its revocation is checked
            // online, so calls can fail when the revocation list cannot be reached.
            credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;
            credentials.ServiceCertificate.Authentication.RevocationMode = X509RevocationMode.Online;
            credentials.ClientCertificate.Certificate = userCert;
            // The ticket behavior is added before CreateChannel. That call opens the factory,
            // after which its endpoint description is fixed for the channels it creates.
            cf.Endpoint.Behaviors.Add(ticket);
                InformServicesUZ = cf.CreateChannel(new EndpointAddress(Properties.Settings.Default.UZInformServicesServiceUri));
        }

        /// <summary>
        /// All four timeouts are 10 minutes. The largest message accepted is 100 MiB (104,857,600
        /// bytes), the buffer pool is 10 MiB, and string content is capped at 1 MiB minus one,
        /// which is 1,048,575 characters.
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
