/*
 * Tests of the running service. The first runs GohubApplication on the endpoints in the service's
 * own config, as a console start would, and checks through the captured log that a refused licence
 * leaves no listener open. The message-loop tests talk to GohubServiceHost over TCP through
 * Commutator: the client's Version comes first and the server answers with its own, or with a
 * RemotingException when the client is too old; an unknown type later brings back the binder's
 * message. The last test hands a certificate to a remote endpoint and checks that the session
 * takes its subject, and that an expired certificate is refused.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Security.Cryptography.X509Certificates;
using LordaLia.Gohub;
using LordaLia.Gohub.Client;
using LordaLia.Gohub.Service;
using LordaLia.Gohub.Service.Settings;
using LordaLia.TicketServer;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void ConsoleStartLoadsTheEndpointAsksForATicketAndOpensNoListenerWhenRefused()
    {
        // Done before any settings are read.
        GohubServiceHost.MakeServiceTheEntryAssembly();
        TestCertificates.Ensure(TestCertificates.InstanceSubject, false);
        TestCertificates.Ensure(TestCertificates.UserSubject, true);
        var log = new StringWriter();
        // The log goes to a StringWriter so the assertions below can search its text.
        AEDO.Logging.Log.AddListener(new TextWriterTraceListener(log));

        // As Program.RunConsole does: the service's own .exe.config, its endpoints, then Execute.
        Configuration configuration = ConfigurationManager.OpenExeConfiguration(typeof(GohubApplication).Assembly.Location);
        var userSettings = (UserSettingsGroup)configuration.SectionGroups["userSettings"];
        var section = (ServicesSettingsSection)userSettings.Sections["LordaLia.Gohub.Servs.Properties.Settings"];
        var connects = Utility.LoadConnections(section);
        using (var gohub = new GohubApplication())
            gohub.Execute(connects);

        var connect = Assert.Single(connects);
        Assert.Equal("2030", connect.Port);
        Assert.False(connect.IsRemouteEndpoint);
        // The ticket client stays in NoTicket after the refusal.
        Assert.Equal(ProgramStateList.NoTicket, connect.TicketServerClient.ProgramState);
        string text = log.ToString();
        Assert.Contains("Port: 2030. GohubConnection (user: CN=Gohub Test User / instance: CN=Gohub Test Instance) has some problems", text);
        Assert.Contains("Licence refused for 'CN=Gohub Test Instance'", text);
        // Refused licences must stop startup before a listener is spawned on the endpoint's port.
        Assert.DoesNotContain("Spawn listener on port 2030", text);
    }

    [Fact]
    public void MessageLoopAnswersTheClientVersionWithItsOwnAndRefusesAnyOtherType()
    {
        using (var host = new GohubServiceHost())
        using (var connection = new TcpConnection("127.0.0.1", host.Port))
        {
            ICommutator commutator = new Commutator(new BinarySerializer(), connection.Stream);
            // The client's version is the first message of every session.
            commutator.Send(GohubComponent.CurrentVersion);
            Assert.Equal(GohubComponent.CurrentVersion, commutator.Receive());
            commutator.Send(new Uri("https://localhost/GoBridge"));
            // The message is the ProtocolBinder text for the type name "System.Uri", returned as a
            // RemotingException instead of ending the session.
            Assert.Contains("Type System.Uri is not a protocol type", Assert.IsType<RemotingException>(commutator.Receive()).Message);
        }
    }

    [Fact]
    public void MessageLoopRejectsAClientOlderThanRequired()
    {
        using (var host = new GohubServiceHost())
        using (var connection = new TcpConnection("127.0.0.1", host.Port))
        {
            ICommutator commutator = new Commutator(new BinarySerializer(), connection.Stream);
            // Version 1.15.415 is below what the server accepts.
            commutator.Send(new Version(1, 15, 415));
            var error = Assert.IsType<RemotingException>(commutator.Receive());
            Assert.Contains("Used Gohub Client version is 1.15.415 not supported by Gohub Server", error.Message);
            // After the error the server sends nothing more, so a further Receive is expected to
            // throw.
            Assert.ThrowsAny<Exception>(() => commutator.Receive());
        }
    }

    [Fact]
    public void RemoteEndpointServesWithTheCertificateItsClientHandsInAndRefusesAnExpiredOne()
    {
        const string subject = "CN=Remote User, DC=hub, DC=example";
        // The PFX, protected by the password "gohub", is valid from one day ago until one day
        // ahead.
        byte[] valid = TestCertificates.MakePfx(subject, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(1));
        // The subject as X509Certificate2 formats it, which is the form the endpoint is expected
        // to report.
        string handedIn = new X509Certificate2(valid, "gohub").Subject;
        using (var host = new GohubServiceHost(true))
        {
            using (var connection = new GohubConnection("127.0.0.1", host.Port, valid, "gohub"))
            {
                // A real request, so the session has run past the certificate step before the
                // endpoint is inspected.
                connection.QueryMPMonths();
                // The session's user and hub address come from the handed-in certificate.
                Assert.Equal(handedIn, host.Endpoint.UserCertificateSubject);
                // The expected host, hub.example, matches the subject's DC parts "hub" and
                // "example".
                Assert.Equal("https://hub.example/GoBridge", host.Endpoint.HubServiceUri);
            }
            // An expired one is refused after the handshake, before any request.
            byte[] expired = TestCertificates.MakePfx(subject, DateTime.UtcNow.AddDays(-10), DateTime.UtcNow.AddDays(-1));
            using (var connection = new TcpConnection("127.0.0.1", host.Port))
            {
                ICommutator commutator = new Commutator(new BinarySerializer(), connection.Stream);
                commutator.Send(GohubComponent.CurrentVersion);
                // The server's version reply is read and discarded to finish the handshake.
                commutator.Receive();
                commutator.Send(new UserServiceCert(expired, "gohub"));
                // The certificate message is acknowledged with true before its expiry is reported
                // in a separate reply.
                Assert.Equal(true, commutator.Receive());
                Assert.Contains("Certificate is expired", Assert.IsType<RemotingException>(commutator.Receive()).Message);
            }
        }
    }
}
