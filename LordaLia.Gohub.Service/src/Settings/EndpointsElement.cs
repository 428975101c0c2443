/*
 * Represents one endpoint entry in the configuration file. It holds a port, two certificate
 * subjects, a password hash, a hub service URI and a UTLC hub service URI, each stored in the
 * ConfigurationElement property bag under its attribute name. Compared with GohubConnect, it has
 * no remote-endpoint flag and no ticket server client.
 */
namespace LordaLia.Gohub.Service.Settings {
    using System.Configuration;

    public class EndpointsElement : ConfigurationElement {
        public EndpointsElement() {
            // Each attribute is set to null, and Value is left null.
            tcpPort = null;
            instanceCertificateSubject = null;
            userCertificateSubject = null;
            endPointPasswordHash = null;
            hubServiceUri = null;
            utlcHubServiceUri = null;
        }

        /// <summary>
        /// The argument order is port, instance certificate, user certificate, password hash, hub
        /// URI, then UTLC URI. Only this constructor creates a Value.
        /// </summary>
        public EndpointsElement(string port, string apCert, string usCert, string password
            , string hubServUri, string utlcHubService) {
            tcpPort = port;
            instanceCertificateSubject = apCert;
            userCertificateSubject = usCert;
            endPointPasswordHash = password;
            hubServiceUri = hubServUri;
            utlcHubServiceUri = utlcHubService;
            Value = new SettingValueElement();
        }

        /// <summary>
        /// This plain property has no ConfigurationProperty attribute, so the configuration system
        /// neither reads nor writes it.
        /// </summary>
        public SettingValueElement Value { get; set; }

        [ConfigurationProperty("tcpPort")]
        public string tcpPort {
            get {
                // The value is read from the base property bag under the same name used in the
                // attribute, and each property below follows this pattern.
                return (string)this["tcpPort"];
            }
            set {
                this["tcpPort"] = value;
            }
        }

        [ConfigurationProperty("userCertificateSubject")]
        public string userCertificateSubject {
            get {
                return (string)this["userCertificateSubject"];
            }
            set {
                this["userCertificateSubject"] = value;
            }
        }

        [ConfigurationProperty("instanceCertificateSubject")]
        public string instanceCertificateSubject {
            get {
                return (string)this["instanceCertificateSubject"];
            }
            set {
                this["instanceCertificateSubject"] = value;
            }
        }

        /// <summary>
        /// The stored attribute is spelled "EndPointPasswordHash" with capitals, unlike the
        /// property name. XML is case-sensitive, so the configuration file must use this exact
        /// spelling.
        /// </summary>
        [ConfigurationProperty("EndPointPasswordHash")]
        public string endPointPasswordHash {
            get {
                return (string)this["EndPointPasswordHash"];
            }
            set {
                this["EndPointPasswordHash"] = value;
            }
        }

        [ConfigurationProperty("hubServiceUri")]
        public string hubServiceUri {
            get {
                return (string)this["hubServiceUri"];
            }
            set {
                this["hubServiceUri"] = value;
            }
        }

        [ConfigurationProperty("utlcHubServiceUri")]
        public string utlcHubServiceUri {
            get {
                return (string)this["utlcHubServiceUri"];
            }
            set {
                this["utlcHubServiceUri"] = value;
            }
        }
    }
}
