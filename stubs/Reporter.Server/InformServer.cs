// Stand-in for the railway's information services server, which can't be had: it serves
// IInformService and IInfoDocService (Reporter.Client.Interface) over WCF with the binding the
// service's clients use (WSHttpBinding, transport security, client certificate), at the addresses
// of the service's settings (https://localhost:44302/UtlcHubService and
// https://localhost:44301/InformServices). Its answers come from what it holds (InformServer.Data):
// wagons, saldo entries and railway documents, loaded from a data file or put there by the tests.
// Under Mono, HttpListener takes its https certificate from ~/.config/.mono/httplistener/<port>.cer
// and .pvk, and the client trusts roots in ~/.config/.mono/new-certs/Trust/<subject hash>.0:
// Https.Prepare makes a self-signed localhost certificate with openssl and puts it there, made
// anew while the pair doesn't load with its private key as HttpListener loads it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using Mono.Security.Authenticode;
using Reporter.Client.Interface;
using Reporter.Dom;

namespace Reporter.Server
{
    /// <summary>What the information services hold.</summary>
    [DataContract]
    public class ReporterData
    {
        [DataMember] public List<WagonInfo> Wagons = new List<WagonInfo>();
        [DataMember] public List<ETehPdSaldoEntry> Saldo = new List<ETehPdSaldoEntry>();
        [DataMember] public List<DocumentInfo> Documents = new List<DocumentInfo>();
    }

    public sealed class InformServer : IDisposable
    {
        public const string InformServiceUri = "https://localhost:44302/UtlcHubService";
        public const string InfoDocServiceUri = "https://localhost:44301/InformServices";

        /// <summary>Shared by both services; lock it to change it while they run.</summary>
        public static ReporterData Data = new ReporterData();

        readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        public InformServer(string informServiceUri = InformServiceUri, string infoDocServiceUri = InfoDocServiceUri)
        {
            Open(typeof(InformService), typeof(IInformService), new Uri(informServiceUri));
            Open(typeof(InfoDocService), typeof(IInfoDocService), new Uri(infoDocServiceUri));
        }

        void Open(Type service, Type contract, Uri uri)
        {
            Https.Prepare(uri.Port);
            var binding = new WSHttpBinding(SecurityMode.Transport) { MaxReceivedMessageSize = 100 * 1024 * 1024 };
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            var host = new ServiceHost(service, uri);
            host.AddServiceEndpoint(contract, binding, "");
            host.Open();
            _hosts.Add(host);
        }

        public void Dispose()
        {
            foreach (var host in _hosts)
            {
                Https.Forget(host.BaseAddresses[0].Port);
                host.Close();
            }
        }

        static void Main(string[] args)
        {
            // Usage: Reporter.Server.exe [data.xml] — data.xml is a ReporterData written by DataContractSerializer.
            if (args.Length > 0)
                using (var stream = File.OpenRead(args[0]))
                    Data = (ReporterData)new DataContractSerializer(typeof(ReporterData)).ReadObject(stream);
            using (new InformServer())
            {
                Console.WriteLine("Serving {0} and {1}; Enter ends.", InformServiceUri, InfoDocServiceUri);
                Console.ReadLine();
            }
        }
    }

    public class InformService : IInformService
    {
        /// <summary>The stand-in keeps no user accounts: any login is accepted.</summary>
        public void Login(string passwordHash) { }

        public WagonInfo GetWagonInfo(string number)
        {
            lock (InformServer.Data)
                return InformServer.Data.Wagons.FirstOrDefault(w => w.Num == number);
        }

        public string GetWagonInfoReport(List<string> numbers)
        {
            var html = new StringBuilder("<html><body><table border=\"1\">");
            html.Append("<tr><th>Num</th><th>Owner</th><th>Renter</th><th>Operator</th><th>Tare</th><th>Capacity</th><th>PlanRepairDate</th><th>RtpBan</th></tr>");
            lock (InformServer.Data)
                foreach (var number in numbers)
                {
                    var w = InformServer.Data.Wagons.FirstOrDefault(x => x.Num == number);
                    if (w == null)
                        html.AppendFormat("<tr><td>{0}</td><td colspan=\"7\">not found</td></tr>", WebUtility.HtmlEncode(number));
                    else
                        html.Append("<tr>" + string.Concat(new object[] { w.Num, w.Owner, w.Renter, w.Operator, w.Tare, w.Capacity, w.PlanRepairDateText, w.RtpBan }
                            .Select(v => "<td>" + WebUtility.HtmlEncode(Convert.ToString(v)) + "</td>")) + "</tr>");
                }
            return html.Append("</table></body></html>").ToString();
        }

        public List<ETehPdSaldoEntry> GetETehPdSaldoList()
        {
            lock (InformServer.Data)
                return InformServer.Data.Saldo.ToList();
        }
    }

    public class InfoDocService : IInfoDocService
    {
        public List<ulong> GetChanges(ulong? minRevision)
        {
            lock (InformServer.Data)
                return InformServer.Data.Documents.Where(d => minRevision == null || d.Revision > minRevision).Select(d => d.DocId.Value).ToList();
        }

        public DocumentInfo GetInfoDocument(ulong id)
        {
            lock (InformServer.Data)
            {
                var doc = InformServer.Data.Documents.FirstOrDefault(d => d.DocId == id);
                if (doc == null)
                    throw new FaultException(string.Format("Document {0} not found", id));
                return doc;
            }
        }
    }

    /// <summary>
    /// The https certificate Mono's HttpListener serves on a port, trusted by this user: one
    /// self-signed localhost certificate (localhost.cer/.pvk), made once (anew when HttpListener can't
    /// use its key) and copied for each port.
    /// </summary>
    public static class Https
    {
        public static void Prepare(int port)
        {
            string mono = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono");
            string listener = Path.Combine(mono, "httplistener");
            string cer = Path.Combine(listener, "localhost.cer"), pvk = Path.Combine(listener, "localhost.pvk");
            lock (typeof(Https))
            {
                while (!File.Exists(cer) || !File.Exists(pvk) || !Serves(cer, pvk))
                {
                    string trust = Path.Combine(mono, "new-certs", "Trust");
                    Directory.CreateDirectory(listener);
                    Directory.CreateDirectory(trust);
                    string pem = Path.Combine(listener, "localhost.pem"), key = Path.Combine(listener, "localhost.key");
                    OpenSsl("req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost -keyout \"" + key + "\" -out \"" + pem + "\"");
                    OpenSsl("rsa -in \"" + key + "\" -outform PVK -pvk-none -out \"" + pvk + "\"");
                    OpenSsl("x509 -in \"" + pem + "\" -outform DER -out \"" + cer + "\"");
                    // The trust directory is looked up by subject hash, <hash>.0, .1, ... in turn.
                    string hash = OpenSsl("x509 -in \"" + pem + "\" -subject_hash -noout").Trim();
                    int n = 0;
                    while (File.Exists(Path.Combine(trust, hash + "." + n)))
                        n++;
                    File.Copy(pem, Path.Combine(trust, hash + "." + n));
                    File.Delete(key);
                }
                File.Copy(cer, Path.Combine(listener, port + ".cer"), true);
                File.Copy(pvk, Path.Combine(listener, port + ".pvk"), true);
            }
        }

        /// <summary>
        /// Whether HttpListener, which attaches the key with CopyWithPrivateKey, serves the pair with
        /// its private key: Mono's TLS library refuses a key whose parts Mono encodes with a leading zero.
        /// </summary>
        static bool Serves(string cer, string pvk)
        {
            using (var certificate = new X509Certificate2(cer))
            using (var served = certificate.CopyWithPrivateKey(PrivateKey.CreateFromFile(pvk).RSA))
                return served.HasPrivateKey;
        }

        /// <summary>Drops the port's copy of the certificate.</summary>
        public static void Forget(int port)
        {
            string listener = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            File.Delete(Path.Combine(listener, port + ".cer"));
            File.Delete(Path.Combine(listener, port + ".pvk"));
        }

        static string OpenSsl(string arguments)
        {
            var info = new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("openssl " + arguments + ": " + error);
                return output;
            }
        }
    }
}
