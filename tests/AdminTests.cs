/*
 * Tests for the service's administration code. Each test gets a fresh temporary folder holding
 * copies of the service executable and its config, and ServiceConfiguration.ConfigPath is pointed
 * at that copy. Two tests save through ServiceConfiguration and read the result back as the
 * service would: through OpenExeConfiguration and LoadConnections, and through the service's
 * Settings loaded in a separate AppDomain. One test makes a self-signed certificate with openssl
 * and checks that import refuses it. The dialog test runs MainDialog in another AppDomain on an
 * Xvfb display, drives its private handlers by reflection and records the title of every form that
 * pops up.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LordaLia.Gohub.Service.Admin;
using LordaLia.Gohub.Service;
using LordaLia.Gohub.Service.Settings;
using Xunit;

// The admin dialog's ServiceConfiguration (005) edits the service's LordaLia.Gohub.Service.exe.config;
// each test works on a copy of the service's own config in a folder of its own.
public class AdminTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so the GUID gives every test its own
    /// folder, and parallel runs never share files.
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "gohub-admin-" + Guid.NewGuid().ToString("N"));

    public AdminTests()
    {
        Directory.CreateDirectory(_dir);
        // The copy takes ServiceConfiguration.ExeName, so the file the tests edit is that name
        // followed by ".config".
        string service = Path.Combine(_dir, ServiceConfiguration.ExeName);
        // OpenExeConfiguration wants the executable itself beside its .config.
        File.Copy(typeof(Utility).Assembly.Location, service);
        File.Copy(typeof(Utility).Assembly.Location + ".config", service + ".config");
        // ConfigPath is static, so every ServiceConfiguration built later in the test reads and
        // writes this copy rather than the build output.
        ServiceConfiguration.ConfigPath = service;
    }

    public void Dispose()
    {
        // The recursive delete also removes the certificate files and the "LordaLia" build copy
        // that tests create under the folder.
        Directory.Delete(_dir, true);
    }

    [Fact]
    public void SavedEndpointProxyAndHubAddressAreWhatTheServiceReads()
    {
        // A CSK proxy already in the file, as an earlier save leaves it.
        var config = new ServiceConfiguration();
        config.ProxyServerCsk = "localhost";
        config.TcpPortCsk = 8080;
        config.SetProxyInfo(ServiceConfiguration.serverType.CSK);
        config.SaveServicesInConf();

        // A fresh instance reads what the first save wrote, so the proxy below replaces
        // localhost:8080 in the file rather than in memory.
        config = new ServiceConfiguration();
        string hash = CertificateManager.MakePasswordHash("secret");
        // Judging by the second test, the first port names the shipped endpoint on 2030 and the
        // second port is where it moves, so a single endpoint on 2031 is expected afterwards.
        config.SetUsersInfo("2030", "2031", "CN=Gohub Test Instance", "CN=Gohub Test User", hash,
            "https://localhost:8443/GoBridge", "https://localhost:8443/InformHubService");
        config.ProxyServerCsk = "127.0.0.1";
        config.TcpPortCsk = 3128;
        config.SetProxyInfo(ServiceConfiguration.serverType.CSK);
        config.AsClientHost = "localhost:8443";
        // Both writes are needed: the assertions read userSettings sections (endpoints, proxies)
        // and an applicationSettings section (hub client).
        config.Save();
        config.SaveServicesInConf();

        // Reopening from disk makes the assertions see only what was actually written.
        var saved = ConfigurationManager.OpenExeConfiguration(ServiceConfiguration.ConfigPath);
        var userSettings = (UserSettingsGroup)saved.SectionGroups["userSettings"];
        var connect = Assert.Single(Utility.LoadConnections((ServicesSettingsSection)userSettings.Sections["LordaLia.Gohub.Servs.Properties.Settings"]));
        Assert.Equal("2031", connect.Port);
        Assert.Equal("CN=Gohub Test Instance", connect.InstanceCertificateSubject);
        Assert.Equal("CN=Gohub Test User", connect.UserCertificateSubject);
        Assert.Equal(hash, connect.UserPasswordHash);
        Assert.Equal("https://localhost:8443/GoBridge", connect.HubServiceUri);
        Assert.Equal("https://localhost:8443/InformHubService", connect.UtlcHubServiceUri);

        var proxies = ((ProxySettingsSection)userSettings.Sections["LordaLia.Gohub.Proxy.Properties.Settings"]).Proxies;
        // Assert.Single also proves the earlier localhost:8080 proxy was replaced rather than kept
        // beside the new one.
        var proxy = Assert.Single(proxies.Cast<ProxyElement>());
        Assert.Equal("CSK 127.0.0.1:3128", proxy.serverType + " " + proxy.serverAddress + ":" + proxy.tcpPort);

        var hub = (ClientSettingsSection)saved.SectionGroups["applicationSettings"].Sections["LordaLia.WebOffice.Client.Properties.Settings"];
        Assert.Equal("https://localhost:8443/GoBridge", hub.Settings.Get("HubServiceUri").Value.ValueXml.InnerText);
    }

    [Fact]
    public void CaOnlySaveThenEndpointSaveKeepEveryOtherValue()
    {
        // Snapshot of the config as shipped, before any save; each change the test expects is
        // applied to it by key.
        var expected = SavedValues();
        var config = new ServiceConfiguration();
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
        // The single UseDefaultWebProxy flag is expected in both the hub client's section and the
        // ticket client's section.
        expected["LordaLia.WebOffice.Client.Properties.Settings/UseDefaultWebProxy"] = "True";
        expected["LordaLia.TicketServer.Client.Properties.Settings/UseDefaultWebProxy"] = "True";
        // The two spaces between the user subject and the first URI come from string.Join over an
        // empty hash, so the shipped endpoint on 2030 has no password hash.
        Assert.Equal("CN=Gohub Test Instance CN=Gohub Test User  https://localhost/GoBridge https://localhost:44302/UtlcHubService", expected["endpoint 2030"]);
        expected.Remove("endpoint 2030");
        // After the endpoint save the entry moves from 2030 to 2031 and gains the hash; every
        // other key must match the snapshot.
        expected["endpoint 2031"] = "CN=Gohub Test Instance CN=Gohub Test User " + hash + " https://localhost/GoBridge https://localhost:44302/UtlcHubService";
        Assert.Equal(expected, SavedValues());
    }

    // The saved file as the service reads it: its own settings (Properties.Settings, in a domain
    // whose config is that file), the hub and ticket clients' settings, and LoadConnections.
    static SortedDictionary<string, string> SavedValues()
    {
        // Settings.Default reads the config file of the domain it loads in, so a domain whose
        // ConfigurationFile is the copy makes it read the saved file rather than the test runner's
        // config.
        var domain = AppDomain.CreateDomain("service", null, new AppDomainSetup
            { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = ServiceConfiguration.ConfigPath + ".config" });
        domain.DoCallBack(ReadServiceSettings);
        // ReadServiceSettings leaves its dictionary in domain data; this is the only way it comes
        // back out.
        var values = (SortedDictionary<string, string>)domain.GetData("settings");
        // Unloading drops the service's Settings loaded in that domain, so the next call reads the
        // file afresh.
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

    /// <summary>
    /// Runs inside the "service" domain through DoCallBack and is static, so no test instance has
    /// to cross the domain boundary.
    /// </summary>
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
        // openssl writes a one-day self-signed certificate for CN=Other in DER form, so its issuer
        // is CN=Other as well.
        string file = Path.Combine(_dir, "user.cer");
        using (var openssl = Process.Start(new ProcessStartInfo("openssl",
            "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=Other -keyout " + Path.Combine(_dir, "key.pem") + " -outform DER -out " + file)
            { UseShellExecute = false, RedirectStandardError = true }))
        {
            // Reading stderr to the end before WaitForExit keeps openssl from blocking on a full
            // redirected pipe.
            openssl.StandardError.ReadToEnd();
            openssl.WaitForExit();
        }
        var settings = LordaLia.Gohub.Service.Properties.Settings.Default;
        var issuers = settings.UserCertificatesIssuerName;
        // The allowed-issuer list is replaced only in memory and is restored in finally, so tests
        // that run later see the original list.
        settings.UserCertificatesIssuerName = new StringCollection { "CN=Gohub Test CA" };
        try
        {
            var refused = Assert.Throws<InvalidDataException>(() => CertificateManager.ImportCertificate(file, "", true));
            // The refusal message is expected to list the allowed issuers in brackets.
            Assert.Contains("[CN=Gohub Test CA]", refused.Message);
        }
        finally
        {
            settings.UserCertificatesIssuerName = issuers;
        }
        // After the refusal, no certificate for CN=Other may be found, so the import added
        // nothing.
        Assert.Null(CertificateManager.FindCertificateBySubject("CN=Other", true));
    }

    [Fact]
    public void DialogEndpointAddAndEditShowTheirMessageWhereACertificateIsMissing()
    {
        // The instance certificate must exist so cbxInstanceCertificate has an entry at index 0
        // for the second add attempt.
        TestCertificates.Ensure(TestCertificates.InstanceSubject, false);
        var titles = OnDialog();
        // Titles arrive in the order the closer found them: two messages, then the add form, which
        // the steps rename.
        Assert.Equal(new[] { "Припущено помилку під час вибору сертифіката екземпляра", "Редагування відхилено", "add form" }, titles);
    }

    static void DialogEndpointSteps(MainDialog dialog)
    {
        // The add form is a private field; giving it a known Text makes its appearance show up as
        // "add form" among the recorded titles.
        var addForm = (AddForm)Field(dialog, "addForm");
        addForm.Text = "add form";
        var table = (DataGridView)Field(dialog, "endpointsTable");
        // Every refused add must leave the row count unchanged; it is compared against this value.
        int rows = table.Rows.Count;
        // A port alone, and no instance certificate to pick.
        addForm.txtTcpPort.Text = "2040";
        addForm.txtServer.Text = addForm.txtPassword.Text = "";
        // Index -1 leaves both combo boxes with no selection.
        addForm.cbxUserCertificate.SelectedIndex = addForm.cbxInstanceCertificate.SelectedIndex = -1;
        // Invokes the private click handler directly, as if the button had been pressed.
        Call(dialog, "addButton_Click");
        Assert.Equal(rows, table.Rows.Count);
        // A password and an instance certificate, but no user certificate: the pair is checked,
        // then the instance certificate is refused, as row 0 has it already.
        addForm.txtPassword.Text = "secret";
        addForm.cbxInstanceCertificate.SelectedIndex = 0;
        Call(dialog, "addButton_Click");
        Assert.Equal(rows, table.Rows.Count);
        // A row whose stored instance certificate matched none installed.
        table.Rows[0].Cells[2].Value = null;
        table.Rows[0].Selected = true;
        // Edit acts on the selected row, which is row 0 with its certificate cell now null.
        Call(dialog, "btnEdit_Click");
    }

    static object Field(object target, string name)
    {
        // Reads a private instance field by name; a wrong name makes GetField return null and the
        // call fail with NullReferenceException.
        return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }

    static void Call(object target, string name)
    {
        try
        {
            // Passes a null sender and EventArgs.Empty, the arguments a click handler takes.
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { null, EventArgs.Empty });
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the handler's own exception so the test sees it rather than the reflection
            // wrapper.
            throw e.InnerException;
        }
    }

    // Shows the admin dialog on an Xvfb display of its own, from a copy of the build output in a
    // folder with "LordaLia" in its path, as the dialog wants (README), and runs DialogEndpointSteps
    // on it there. Gives the title of each message box or form that they open; each is closed as it
    // appears.
    static string[] OnDialog()
    {
        string folder = Path.Combine(Path.GetDirectoryName(ServiceConfiguration.ConfigPath), "LordaLia");
        Directory.CreateDirectory(folder);
        // Only the top-level files of the build output are copied.
        foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        // Xvfb picks a free display and writes its number once it is ready.
        using (var xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            // ApplicationBase set to the copy makes the dialog's assemblies load from a path that
            // contains "LordaLia".
            var domain = AppDomain.CreateDomain("dialog", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                // ReadLine blocks until Xvfb writes its display number, so DISPLAY is set only
                // once the server is ready; the variable is process-wide, so the dialog domain
                // sees it.
                Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine());
                // ConfigPath is static in each domain, so it is handed to the dialog domain as
                // data.
                domain.SetData("config", ServiceConfiguration.ConfigPath);
                domain.DoCallBack(RunDialog);
                var failure = (string)domain.GetData("failure");
                // Any exception raised by the steps comes back as text and becomes the assertion
                // message.
                Assert.True(failure == null, failure);
                return (string[])domain.GetData("titles");
            }
            finally
            {
                // Runs even when the steps fail, so no domain or Xvfb process outlives the test.
                AppDomain.Unload(domain);
                xvfb.Kill();
            }
        }
    }

    static void RunDialog()
    {
        var data = AppDomain.CurrentDomain;
        // Called before MainDialog is constructed.
        GohubServiceHost.MakeServiceTheEntryAssembly();
        ServiceConfiguration.ConfigPath = (string)data.GetData("config");
        var titles = new List<string>();
        var dialog = new MainDialog();
        // A Windows Forms timer ticks on the UI thread, including while a modal box runs its own
        // message loop, so it can close boxes the steps open.
        var closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += delegate
        {
            // ToList takes a snapshot because closing a form changes OpenForms; the main dialog
            // and hidden forms, such as the add form before it is shown, are skipped.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != dialog && f.Visible).ToList())
            {
                titles.Add(form.Text);
                form.Close();
            }
        };
        dialog.Shown += delegate
        {
            closer.Start();
            // BeginInvoke runs the steps only after Shown returns, once the dialog's message loop
            // is running.
            dialog.BeginInvoke(new MethodInvoker(() =>
            {
                // A failure is stored rather than thrown, so the dialog still closes and OnDialog
                // can report the failure.
                try { DialogEndpointSteps(dialog); }
                catch (Exception e) { data.SetData("failure", e.ToString()); }
                // Nothing is saved: the dialog closes without asking.
                ((ServiceConfiguration)Field(dialog, "_config")).IsChanged = false;
                dialog.Close();
            }));
        };
        // Blocks until the dialog closes; the titles are published only after that.
        Application.Run(dialog);
        data.SetData("titles", titles.ToArray());
    }
}
