using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using LordaLia.Gohub;
using LordaLia.Gohub.Service;
using LordaLia.Gohub.Service.Settings;

/// <summary>
/// One connection loop of the service, behind the licence, for the tests: a TcpConnectionListener
/// on a free port serves each accepted connection with the service's own MessageLoop.Execute for
/// a local endpoint whose instance and user certificates are the test certificates. The ticket
/// stand-in refuses, which MessageLoop only logs. Drive it with the real client, e.g.
/// <c>new Connection("127.0.0.1", host.Port)</c>.
/// </summary>
public sealed class GohubServiceHost : IDisposable
{
    readonly TcpConnectionListener _listener;
    readonly Crypto _crypto;
    readonly Thread _thread;
    volatile bool _stopping;

    /// <param name="remote">A remote endpoint: its clients hand in their own user certificates, and
    /// every connection starts from one empty certificate, as the service's listener gives it.</param>
    public GohubServiceHost(bool remote = false)
    {
        MakeServiceTheEntryAssembly();
        X509Certificate2 instance = TestCertificates.Ensure(TestCertificates.InstanceSubject, false);
        X509Certificate2 user = remote ? new X509Certificate2() : TestCertificates.Ensure(TestCertificates.UserSubject, true);
        Port = ProtocolTests.FreePort();
        Endpoint = new GohubConnect(TestCertificates.InstanceSubject, TestCertificates.UserSubject, Port.ToString(),
            null, "https://localhost/GoBridge", remote, null);
        _crypto = new Crypto();
        _listener = new TcpConnectionListener(Port);
        _thread = new Thread(() =>
        {
            IConnection connection;
            while ((connection = _listener.WaitConnection()) != null && !_stopping)
            {
                var loop = new MessageLoop(new BinarySerializer(), typeof(ASClientCommutator), connection, _crypto);
                new Thread(() => loop.Execute(Endpoint, instance, user)) { IsBackground = true }.Start();
            }
            if (connection != null)
                connection.Dispose();
        }) { IsBackground = true };
        _thread.Start();
    }

    /// <summary>The loopback port clients connect to.</summary>
    public int Port { get; }

    /// <summary>The endpoint each connection is served for.</summary>
    public GohubConnect Endpoint { get; }

    /// <summary>
    /// The service takes its name and version from Assembly.GetEntryAssembly(), which is null in
    /// the tests' application domain. Running the service's Main there once, with an argument it
    /// only logs as invalid, makes the service the entry assembly, as when it runs as a program.
    /// </summary>
    public static void MakeServiceTheEntryAssembly()
    {
        if (Assembly.GetEntryAssembly() == null)
            AppDomain.CurrentDomain.ExecuteAssembly(typeof(GohubApplication).Assembly.Location, new[] { "/tests" });
    }

    public void Dispose()
    {
        // One last connection ends the pending accept, so the listener stops with nothing waiting.
        _stopping = true;
        using (new TcpConnection("127.0.0.1", Port)) { }
        _thread.Join(10000);
        _listener.Dispose();
        _crypto.Dispose();
    }
}

/// <summary>
/// Self-signed test certificates with the subjects of the service's app.config, kept in the
/// machine stores CertificateManager opens (under Mono: /usr/share/.mono/certs; the tests run as
/// root). Made with Mono.Security, as CertificateRequest is missing under Mono.
/// </summary>
public static class TestCertificates
{
    public const string InstanceSubject = "CN=Gohub Test Instance";
    public const string UserSubject = "CN=Gohub Test User";

    static readonly object Lock = new object();

    /// <summary>
    /// The certificate with this subject from its store; made and added first, with its private
    /// key, if missing.
    /// </summary>
    public static X509Certificate2 Ensure(string subject, bool isUserCert)
    {
        lock (Lock)
        {
            X509Certificate2 found = CertificateManager.FindCertificateBySubject(subject, isUserCert);
            if (found != null)
                return found;
            X509Certificate2 made = Make(subject);
            var store = new X509Store(isUserCert ? CertificateManager.UserCertificateStorageName : CertificateManager.InstanceCertificateStorageName,
                StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Add(made);
            store.Close();
            // Mono's store keeps the certificate only; it gives a stored certificate the key kept
            // in the machine key store under the hex of the certificate's hash.
            var key = new RSACryptoServiceProvider(new CspParameters
            {
                KeyContainerName = Mono.Security.Cryptography.CryptoConvert.ToHex(new Mono.Security.X509.X509Certificate(made.RawData).Hash),
                Flags = CspProviderFlags.UseMachineKeyStore,
            });
            key.ImportParameters(((RSA)made.PrivateKey).ExportParameters(true));
            key.PersistKeyInCsp = true;
            return made;
        }
    }

    /// <summary>
    /// The signer's PFX key (password "key-password", made with openssl): a key Mono makes and exports
    /// itself is now and then read back without its private key.
    /// </summary>
    public static readonly byte[] SignerKey = File.ReadAllBytes(DataFile("SignerKey.pfx"));

    /// <summary>A file of tests/Data.</summary>
    public static string DataFile(string name, [CallerFilePath] string source = "")
    {
        return Path.Combine(Path.GetDirectoryName(source), "Data", name);
    }

    /// <summary>A self-signed certificate valid for a year, with its private key.</summary>
    public static X509Certificate2 Make(string subject)
    {
        return new X509Certificate2(MakePfx(subject, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddYears(1)), "gohub", X509KeyStorageFlags.Exportable);
    }

    /// <summary>A self-signed certificate with its private key, as PKCS#12 with the password "gohub".</summary>
    public static byte[] MakePfx(string subject, DateTime notBefore, DateTime notAfter)
    {
        var key = new RSACryptoServiceProvider(2048);
        var builder = new Mono.Security.X509.X509CertificateBuilder(3)
        {
            SerialNumber = Guid.NewGuid().ToByteArray(),
            IssuerName = subject,
            SubjectName = subject,
            NotBefore = notBefore,
            NotAfter = notAfter,
            SubjectPublicKey = key,
            Hash = "SHA256",
        };
        var pkcs12 = new Mono.Security.X509.PKCS12 { Password = "gohub" };
        pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(key)));
        pkcs12.AddPkcs8ShroudedKeyBag(key);
        return pkcs12.GetBytes();
    }
}
