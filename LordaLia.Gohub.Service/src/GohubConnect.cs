/*
 * Holds the settings of one system connection: two certificate subjects, a port string, a password
 * hash, two service URIs, a remote-endpoint flag and a ticket server client. It has no logic of
 * its own, and values arrive through the constructors or the public setters.
 */
namespace LordaLia.Gohub.Service {
    using LordaLia.TicketServer.Client;
    public class GohubConnect {
        /// <summary>
        /// Every string starts null and IsRemouteEndpoint starts true. Neither constructor sets
        /// TicketServerClient, so it stays null until assigned.
        /// </summary>
        public GohubConnect() {
            InstanceCertificateSubject = null;
            UserCertificateSubject = null;
            Port = null;
            UserPasswordHash = null;
            HubServiceUri = null;
            IsRemouteEndpoint = true;
            UtlcHubServiceUri = null;
        }

        /// <summary>
        /// The argument order differs from the property order: the instance certificate comes
        /// first, then the user certificate, port, password hash, hub URI, remote flag and UTLC
        /// URI.
        /// </summary>
        public GohubConnect(string instCert, string userCert, string port,
            string password, string hubServiceUri, bool isRemouteEnpoint, string utlcHubServiceUri) {
            InstanceCertificateSubject = instCert;
            UserCertificateSubject = userCert;
            Port = port;
            UserPasswordHash = password;
            HubServiceUri = hubServiceUri;
            IsRemouteEndpoint = isRemouteEnpoint;
            UtlcHubServiceUri = utlcHubServiceUri;
        }

        // основные параметры системного подключения, без которых оно невозможно
        public string InstanceCertificateSubject { get; set; }
        public string UserCertificateSubject { get; set; }
        public string Port { get; set; }
        // второстепенные параметры системного подключения, со значениями по умолчанию
        public string UserPasswordHash { get; set; }
        public string HubServiceUri { get; set; }
        //спиоск пользователей(держим в памяти)
        public TicketServerClient TicketServerClient { get; set; }
        public bool IsRemouteEndpoint { get; set; }
        public string UtlcHubServiceUri { get; set; }
    }
}
