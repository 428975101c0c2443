using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LordaLia.Gohub.Service;
using LordaLia.Gohub.Service.Settings;
using Xunit;

// The admin dialog's ServiceConfiguration (005) edits the service's LordaLia.Gohub.Service.exe.config;
// each test works on a copy of the service's own config in a folder of its own.
public class AdminTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a folder of its own and never
    /// sees another test's saved file.
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "gohub-admin-" + Guid.NewGuid().ToString("N"));

    public AdminTests()
    {
        Directory.CreateDirectory(_dir);
        string service = Path.Combine(_dir, ServiceConfiguration.ExeName);
        // OpenExeConfiguration wants the executable itself beside its .config.
        File.Copy(typeof(Utility).Assembly.Location, service);
        // Only the copies are edited; the test assembly's own config stays as it was.
        File.Copy(typeof(Utility).Assembly.Location + ".config", service + ".config");
        // ConfigPath names the executable, not its .config; SavedValues appends ".config" itself
        // when it needs the file.
        ServiceConfiguration.ConfigPath = service;
    }

    public void Dispose()
    {
        // The recursive delete also removes the key and certificate files the openssl test writes
        // here.
        Directory.Delete(_dir, true);
    }

    [Fact]
    public void SavedEndpointProxyAndHubAddressAreWhatTheServiceReads()
    {
        // A CSK proxy already in the file, as an earlier save leaves it.
        var config = new ServiceConfiguration();
        // This first save leaves one CSK proxy in the file. The later save must replace it rather
        // than add a second one, which Assert.Single on the proxies checks.
        config.ProxyServerCsk = "localhost";
        config.TcpPortCsk = 8080;
        config.SetProxyInfo(ServiceConfiguration.serverType.CSK);
        config.SaveServicesInConf();

        // A fresh instance starts from the file as it was just saved, not from the first
        // instance's fields.
        config = new ServiceConfiguration();
        string hash = CertificateManager.MakePasswordHash("secret");
        config.SetUsersInfo("2030", "2031", "CN=Gohub Test Instance", "CN=Gohub Test User", hash,
            "https://localhost:8443/GoBridge", "https://localhost:8443/InformHubService");
        config.ProxyServerCsk = "127.0.0.1";
        config.TcpPortCsk = 3128;
        config.SetProxyInfo(ServiceConfiguration.serverType.CSK);
        config.AsClientHost = "localhost:8443";
        config.Save();
        config.SaveServicesInConf();

        var saved = ConfigurationManager.OpenExeConfiguration(ServiceConfiguration.ConfigPath);
        var userSettings = (UserSettingsGroup)saved.SectionGroups["userSettings"];
        // Single: the copied config's endpoint on port 2030 is moved to 2031, not joined by a
        // second endpoint.
        var connect = Assert.Single(Utility.LoadConnections((ServicesSettingsSection)userSettings.Sections["LordaLia.Gohub.Servs.Properties.Settings"]));
        Assert.Equal("2031", connect.Port);
        Assert.Equal("CN=Gohub Test Instance", connect.InstanceCertificateSubject);
        Assert.Equal("CN=Gohub Test User", connect.UserCertificateSubject);
        Assert.Equal(hash, connect.UserPasswordHash);
        Assert.Equal("https://localhost:8443/GoBridge", connect.HubServiceUri);
        Assert.Equal("https://localhost:8443/InformHubService", connect.UtlcHubServiceUri);

        var proxies = ((ProxySettingsSection)userSettings.Sections["LordaLia.Gohub.Proxy.Properties.Settings"]).Proxies;
        var proxy = Assert.Single(proxies.Cast<ProxyElement>());
        // One joined string, so a failure shows type, address and port together.
        Assert.Equal("CSK 127.0.0.1:3128", proxy.serverType + " " + proxy.serverAddress + ":" + proxy.tcpPort);

        var hub = (ClientSettingsSection)saved.SectionGroups["applicationSettings"].Sections["LordaLia.WebOffice.Client.Properties.Settings"];
        // The hub client's own HubServiceUri has to follow the endpoint's hub URI.
        Assert.Equal("https://localhost:8443/GoBridge", hub.Settings.Get("HubServiceUri").Value.ValueXml.InnerText);
    }

    [Fact]
    public void CaOnlySaveThenEndpointSaveKeepEveryOtherValue()
    {
        // Values before any save, read the same way as the final ones, so any key changed by
        // mistake shows up in the comparison.
        var expected = SavedValues();
        var config = new ServiceConfiguration();
        // The first save carries only the CA server and proxy flag. The second save then adds the
        // endpoint, and neither may undo the other.
        config.CAServer = "ca.localhost";
        config.UseDefaultWebProxy = true;
        config.Save();
        config.SaveServicesInConf();
        string hash = CertificateManager.MakePasswordHash("secret");
        config.SetUsersInfo("2030", "2031", "CN=Gohub Test Instance", "CN=Gohub Test User", hash,
            "https://localhost/GoBridge", "https://localhost:44302/UtlcHubService");
        config.Save();
        config.SaveServicesInConf();

        expected["CAServer"] = "ca.localhost";
        // The proxy flag lands in both client sections, written as Convert.ToString gives a bool.
        expected["LordaLia.WebOffice.Client.Properties.Settings/UseDefaultWebProxy"] = "True";
        expected["LordaLia.TicketServer.Client.Properties.Settings/UseDefaultWebProxy"] = "True";
        // The endpoint in the copied config has no password hash, so string.Join leaves two spaces
        // between the subjects and the hub URI.
        Assert.Equal("CN=Gohub Test Instance CN=Gohub Test User  https://localhost/GoBridge https://localhost:44302/UtlcHubService", expected["endpoint 2030"]);
        expected.Remove("endpoint 2030");
        // After the save the endpoint sits on port 2031 and carries the hash.
        expected["endpoint 2031"] = "CN=Gohub Test Instance CN=Gohub Test User " + hash + " https://localhost/GoBridge https://localhost:44302/UtlcHubService";
        Assert.Equal(expected, SavedValues());
    }

    // The saved file as the service reads it: its own settings (Properties.Settings, in a domain
    // whose config is that file), the hub and ticket clients' settings, and LoadConnections.
    static SortedDictionary<string, string> SavedValues()
    {
        // Settings.Default reads its domain's config once and keeps the values, so a domain of its
        // own whose ConfigurationFile is the saved copy is the only way to see what the service
        // would read.
        var domain = AppDomain.CreateDomain("service", null, new AppDomainSetup
            { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = ServiceConfiguration.ConfigPath + ".config" });
        // DoCallBack runs in the other domain, and the values come back through SetData/GetData.
        domain.DoCallBack(ReadServiceSettings);
        var values = (SortedDictionary<string, string>)domain.GetData("settings");
        // Unloading drops that domain's Settings.Default, so the next call reads the file again.
        AppDomain.Unload(domain);
        var saved = ConfigurationManager.OpenExeConfiguration(ServiceConfiguration.ConfigPath);
        foreach (var section in saved.SectionGroups["applicationSettings"].Sections.OfType<ClientSettingsSection>())
            foreach (SettingElement setting in section.Settings)
                values[section.SectionInformation.Name + "/" + setting.Name] = setting.Value.ValueXml.InnerText;
        var endpoints = (ServicesSettingsSection)saved.SectionGroups["userSettings"].Sections["LordaLia.Gohub.Servs.Properties.Settings"];
        foreach (var connect in Utility.LoadConnections(endpoints))
            values["endpoint " + connect.Port] = string.Join(" ", connect.InstanceCertificateSubject, connect.UserCertificateSubject,
                connect.UserPasswordHash, connect.HubServiceUri, connect.UtlcHubServiceUri);
        return values;
    }

    static void ReadServiceSettings()
    {
        var settings = LordaLia.Gohub.Service.Properties.Settings.Default;
        var values = new SortedDictionary<string, string>();
        foreach (SettingsProperty property in settings.Properties)
            values[property.Name] = Convert.ToString(settings[property.Name]);
        AppDomain.CurrentDomain.SetData("settings", values);
    }

    [Fact]
    public void ImportRefusesUserCertificateOfAnotherIssuer()
    {
        string file = Path.Combine(_dir, "user.cer");
        using (var openssl = Process.Start(new ProcessStartInfo("openssl",
            "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=Other -keyout " + Path.Combine(_dir, "key.pem") + " -outform DER -out " + file)
            { UseShellExecute = false, RedirectStandardError = true }))
        {
            // Standard error is read to the end before waiting, so openssl cannot block on a full
            // pipe while the test waits for it to exit.
            openssl.StandardError.ReadToEnd();
            openssl.WaitForExit();
        }
        var settings = LordaLia.Gohub.Service.Properties.Settings.Default;
        var issuers = settings.UserCertificatesIssuerName;
        // Settings.Default is process-wide, so the issuer list is put back in finally for the
        // tests that follow.
        settings.UserCertificatesIssuerName = new StringCollection { "CN=Gohub Test CA" };
        try
        {
            var refused = Assert.Throws<InvalidDataException>(() => CertificateManager.ImportCertificate(file, "", true));
            // The refusal message names the allowed issuers in brackets.
            Assert.Contains("[CN=Gohub Test CA]", refused.Message);
        }
        finally
        {
            settings.UserCertificatesIssuerName = issuers;
        }
        // A refused certificate must not be left in the store.
        Assert.Null(CertificateManager.FindCertificateBySubject("CN=Other", true));
    }
}
