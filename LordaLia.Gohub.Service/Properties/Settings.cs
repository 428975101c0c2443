// The service's settings (the designer-made Settings class was not in the first commit). Each
// property is read from the userSettings section LordaLia.Gohub.Service.Properties.Settings of
// LordaLia.Gohub.Service.exe.config; the default value stands where the file has none.
namespace LordaLia.Gohub.Service.Properties
{
    using System.Collections.Specialized;
    using System.Configuration;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one instance is built when the type is first used and wrapped by Synchronized, so
        /// reads and writes through its indexer are locked. The service's threads can then share it
        /// without locking themselves.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Every caller gets that same instance, so a value set through Default is what any later
        /// reader sees.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono's settings provider gives the defaults of user-scoped settings even where the
        // .exe.config holds values (seen with Mono 6.8), so under Mono they are read from the
        // file's section, as .NET reads them.
        protected override void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            base.OnSettingsLoaded(sender, e);
            // The section is looked up only when the Mono.Runtime type exists, that is, under
            // Mono. On .NET the section stays null and the copy below is skipped. If the file has
            // no such section, or it is of another type, the as-cast also gives null and nothing
            // is overridden.
            var section = System.Type.GetType("Mono.Runtime") == null ? null : ConfigurationManager.GetSection("userSettings/" + GetType().FullName) as ClientSettingsSection;
            if (section != null)
                foreach (SettingElement setting in section.Settings)
                    if (PropertyValues[setting.Name] != null)
                        PropertyValues[setting.Name].SerializedValue = setting.SerializeAs == SettingsSerializeAs.Xml ? setting.Value.ValueXml.InnerXml : setting.Value.ValueXml.InnerText;
        }

        /// <summary>
        /// The default is a relative name, not a full path.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Logs")]
        public string LogDirectory
        {
            get { return ((string)(this["LogDirectory"])); }
            set { this["LogDirectory"] = value; }
        }

        /// <summary>
        /// The default names a test instance certificate, so a real deployment sets its own subject
        /// in the config file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("CN=Gohub Test Instance")]
        public string InstanceCertificateSubject
        {
            get { return ((string)(this["InstanceCertificateSubject"])); }
            set { this["InstanceCertificateSubject"] = value; }
        }

        /// <summary>
        /// The default names a test user certificate, so a real deployment sets its own subject in
        /// the config file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("CN=Gohub Test User")]
        public string UserCertificateSubject
        {
            get { return ((string)(this["UserCertificateSubject"])); }
            set { this["UserCertificateSubject"] = value; }
        }

        /// <summary>
        /// The value is stored as text in the file and read back as an int, with 2030 when the file
        /// gives none.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2030")]
        public int TcpPort
        {
            get { return ((int)(this["TcpPort"])); }
            set { this["TcpPort"] = value; }
        }

        /// <summary>
        /// It holds a hash of the password, not the password itself, and is empty by default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserPasswordHash
        {
            get { return ((string)(this["UserPasswordHash"])); }
            set { this["UserPasswordHash"] = value; }
        }

        /// <summary>
        /// The default is the loopback address, so the server is taken as local unless the file
        /// names another.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string CAServer
        {
            get { return ((string)(this["CAServer"])); }
            set { this["CAServer"] = value; }
        }

        /// <summary>
        /// An empty host together with port 0 below are the unset values of the proxy settings.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyServerHost
        {
            get { return ((string)(this["ProxyServerHost"])); }
            set { this["ProxyServerHost"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ProxyServerPort
        {
            get { return ((int)(this["ProxyServerPort"])); }
            set { this["ProxyServerPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyServerUser
        {
            get { return ((string)(this["ProxyServerUser"])); }
            set { this["ProxyServerUser"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyServerPassword
        {
            get { return ((string)(this["ProxyServerPassword"])); }
            set { this["ProxyServerPassword"] = value; }
        }

        /// <summary>
        /// The default points at the local machine. A deployment must replace it, like
        /// UtlcHubServiceUri, which uses a different local port.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("https://localhost:44301/InformServices")]
        public string UZInformServicesServiceUri
        {
            get { return ((string)(this["UZInformServicesServiceUri"])); }
            set { this["UZInformServicesServiceUri"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("https://localhost:44302/UtlcHubService")]
        public string UtlcHubServiceUri
        {
            get { return ((string)(this["UtlcHubServiceUri"])); }
            set { this["UtlcHubServiceUri"] = value; }
        }

        /// <summary>
        /// The default XML is an empty serialized string array, so the property starts as an empty
        /// collection rather than null. It is kept in the file as Xml.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection UserCertificatesIssuerName
        {
            get { return ((StringCollection)(this["UserCertificatesIssuerName"])); }
            set { this["UserCertificatesIssuerName"] = value; }
        }

        /// <summary>
        /// This has the same empty-array default as UserCertificatesIssuerName, so it also starts
        /// as an empty collection.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection InstanceCertificatesIssuerName
        {
            get { return ((StringCollection)(this["InstanceCertificatesIssuerName"])); }
            set { this["InstanceCertificatesIssuerName"] = value; }
        }
    }
}
