/*
 * Serves one accepted client connection from start to finish. After a version handshake it picks
 * the user certificate, which remote endpoints receive from the client and local endpoints take
 * from their configuration. It checks that certificate's validity period and the ticket, builds an
 * ASClientCommutator storage, and answers requests one at a time through a RequestDispatcher until
 * the client sends null. Where possible, failures go back to the client as RemotingException. The
 * GohubConnect passed in is shared by every connection on the same listener, and this code writes
 * user fields and the ticket client into it.
 */
using System;
using System.Runtime.Remoting;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using LordaLia.TicketServer;
using LordaLia.TicketServer.Client;
using LordaLia.WCFErrorHandlers;

using AEDO.Logging;
using System.Reflection;

namespace LordaLia.Gohub.Service
{
    /// <summary>
    /// Реализует цикл приема-передачи пакетов.
    /// </summary>
    internal class MessageLoop
    {
        #region Fields
        private ISerializer _serializer;
        private Type _storageType;
        private IConnection _connection;
        /// <summary>
        /// Shared Crypto instance, handed to the RequestDispatcher.
        /// </summary>
        private Crypto _crypto;
        #endregion

        #region Constructor
        public MessageLoop(ISerializer serializer, Type storageType, IConnection connection, Crypto crypto)
        {
            _serializer = serializer;
            _storageType = storageType;
            _connection = connection;
            _crypto = crypto;
        }
        #endregion

        #region Delegates
        public delegate Object Handler(Object request);
        public delegate Boolean AliveChecker();
        #endregion

        #region Methods
        /// <summary>
        /// The exchange runs in this order: receive the client Version, reply with the server
        /// version, and for remote endpoints receive a UserServiceCert and reply true. The request
        /// loop follows.
        /// </summary>
        public void Execute(GohubConnect gohubConnect, X509Certificate2 caCert, X509Certificate2 cuCert)
        {
            ICommutator commutator = new Commutator(_serializer, _connection.Stream);
            try
            {
                try
                {
                    // A missing or non-Version first message yields null here, which CheckVersions
                    // rejects.
                    Version clientGohubVersion = commutator.Receive() as Version;

                    CheckVersions(clientGohubVersion);
                    commutator.Send(GohubComponent.CurrentVersion);

                    IStorage storage;

                    if (gohubConnect.IsRemouteEndpoint)
                    {
                        UserServiceCert usercert = commutator.Receive() as UserServiceCert;

                        // The acknowledgement is sent before the certificate is checked, even when
                        // nothing usable was received.
                        commutator.Send(true);

                        if (usercert != null)
                        {
                            // The connection's own certificate: Mono can't import into an existing one,
                            // and the one passed in is shared by the listener's connections.
                            cuCert = new X509Certificate2(usercert.UzerCert, usercert.UzPswd, X509KeyStorageFlags.Exportable);

                            // These writes go to the GohubConnect object that all connections on
                            // this listener share.
                            gohubConnect.UserPasswordHash = usercert.UzPswd;
                            gohubConnect.UserCertificateSubject = (string)cuCert.Subject;
                            // The hub address is built from the DC parts of the certificate
                            // subject; see GetHostPart.
                            gohubConnect.HubServiceUri = string.Format("https://{0}/GoBridge", GetHostPart(cuCert.Subject));
                        }

                        // Compared with local time; a certificate outside its window ends the
                        // connection through the outer catch, which reports the error to the
                        // client.
                        if (cuCert.NotAfter < DateTime.Now || cuCert.NotBefore > DateTime.Now)
                        {
                            throw new ApplicationException(
                                  "\n\tCertificate is expired:\n\t\t" + cuCert.Subject
                                + "\n\tNotBefore: " + cuCert.NotBefore.ToShortDateString()
                                + "\n\tNotAfter: " + cuCert.NotAfter.ToShortDateString());
                        }

                        // Replaces the ticket client if it is missing or not ValidTime; a failed
                        // replacement is only logged, and the current value is used as it is.
                        CheckTicketServerClient(gohubConnect, caCert, cuCert);

                        // Remote storage is built from the certificate object itself, while local
                        // storage below uses the configured subject.
                        storage = new ASClientCommutator(cuCert, gohubConnect.UserPasswordHash, gohubConnect.HubServiceUri, gohubConnect.TicketServerClient, gohubConnect.Port, gohubConnect.UtlcHubServiceUri);
                    }
                    else
                    {
                        if (cuCert.NotAfter < DateTime.Now || cuCert.NotBefore > DateTime.Now)
                        {
                            throw new ApplicationException(
                                  "\n\tCertificate is expired:\n\t\t" + cuCert.Subject
                                + "\n\tNotBefore: " + cuCert.NotBefore.ToShortDateString()
                                + "\n\tNotAfter: " + cuCert.NotAfter.ToShortDateString());
                        }

                        CheckTicketServerClient(gohubConnect, caCert, cuCert);

                        storage = new ASClientCommutator(gohubConnect.UserCertificateSubject, gohubConnect.UserPasswordHash, gohubConnect.HubServiceUri, gohubConnect.TicketServerClient, gohubConnect.Port, gohubConnect.UtlcHubServiceUri);
                    }
                    // The storage is disposed when the request loop ends for any reason.
                    using (storage as IDisposable)
                    {
                        RequestDispatcher dispatcher = new RequestDispatcher(storage, _crypto);
                        while (true)
                        {
                            // Thread aborts pass through to the outer handler, which resets them.
                            try
                            {
                                // A null request means the client has finished, and it ends the
                                // loop normally.
                                Object request = commutator.Receive(); if (request == null) break;

                                AEDO.Logging.Log.Information(String.Format("Port: {1}. Request is received: {0}.", (request), gohubConnect.Port));

                                Object reply = dispatcher.Dispatch(request);

                                AEDO.Logging.Log.Information("Port: {0}. Reply is formed.", gohubConnect.Port);

                                commutator.Send(reply);

                                AEDO.Logging.Log.Information(String.Format("Port: {1}. Reply is sent: {0}.", (reply), gohubConnect.Port));
                            }
                            catch (ThreadAbortException) { throw; }
                            catch (FaultException<ErrorsFault> fault)
                            {
                                // A service fault is returned to the client and the loop
                                // continues; a failure to send it is ignored.
                                string msg = Utility.FaultExceptionErrorsFaultToString(fault);
                                AEDO.Logging.Log.Error("Port: {0}. " + msg, gohubConnect.Port);
                                RemotingException remote_exception = new RemotingException(msg);
                                try
                                {
                                    commutator.Send(remote_exception);
                                }
                                catch { }
                            }
                            catch (Exception exception)
                            {
                                // Other errors are also reported and the loop continues, but if
                                // even the report cannot be sent, the connection is treated as
                                // gone and the loop stops.
                                AEDO.Logging.Log.Error("Port: {0}. " + exception, gohubConnect.Port);
                                try
                                {
                                    commutator.Send(new RemotingException(exception.ToString()));
                                }
                                catch
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (ThreadAbortException) { Thread.ResetAbort(); }
                catch (Exception exception)
                {
                    // Handshake and setup failures land here. A wrapped ErrorsFault is unwrapped
                    // so the client gets its readable text, and in every case the method ends.
                    FaultException<ErrorsFault> fault_exception = exception.InnerException as FaultException<ErrorsFault>;
                    if (fault_exception != null)
                    {
                        AEDO.Logging.Log.Error("Port: {0}. " + Utility.FaultExceptionErrorsFaultToString(fault_exception), gohubConnect.Port);

                        try
                        {
                            commutator.Send(new RemotingException(Utility.FaultExceptionErrorsFaultToString(fault_exception)));
                        }
                        catch { }
                        return;
                    }

                    AEDO.Logging.Log.Error("Port: {0}. " + exception, gohubConnect.Port);
                    try
                    {
                        commutator.Send(new RemotingException(exception.ToString()));
                    }
                    catch { }
                }
            }
            finally
            {
                // Runs on every exit path, including after a reset abort. _connection is null
                // afterwards, so Execute works only once per instance.
                _connection.Dispose();
                _connection = null;
                AEDO.Logging.Log.Information("Port: {0}. MessageLoop finished", gohubConnect.Port);
            }
        }

        /// <summary>
        /// Joins the DC components of a subject in reverse order. For "CN=svc, DC=example, DC=org",
        /// the matches are "example" and then "org", so the result grows to "example." and then
        /// "org.example.", and the trailing dot is trimmed to give "org.example". A subject with no
        /// DC part gives an empty string.
        /// </summary>
        private string GetHostPart(string subject)
        {
            Regex reg = new Regex(@"DC\s*=\s*(.*?)\s*(?:,|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string result = "";
            for (Match match = reg.Match(subject); match.Success; match = match.NextMatch())
            {
                result = match.Groups[1].Value + '.' + result;
            }
            return result.TrimEnd('.');
        }

        /// <summary>
        /// Gets a new ticket only when the current one is absent or not ValidTime. The new client
        /// is stored on the shared GohubConnect, so later connections on the same listener reuse
        /// it.
        /// </summary>
        private void CheckTicketServerClient(GohubConnect gohubConnect, X509Certificate2 caCert, X509Certificate2 cuCert)
        {
            if (gohubConnect.TicketServerClient == null || gohubConnect.TicketServerClient.ProgramState != ProgramStateList.ValidTime)
            {
                AEDO.Logging.Log.Information(String.Format(
                    "Port: {3}. TicketServerClient is not valid:\n\t{2}. \n\t(user: {0} / instance: {1}).", gohubConnect.UserCertificateSubject,
                    gohubConnect.InstanceCertificateSubject,
                    gohubConnect.TicketServerClient == null ? "ticket is null" : gohubConnect.TicketServerClient.ProgramState.ToString()
                    , gohubConnect.Port
                    ));
                try
                {
                    gohubConnect.TicketServerClient = InitNewTicketServerClient(caCert, cuCert);
                }
                catch (Exception e)
                {
                    AEDO.Logging.Log.Information(String.Format("Port: {1}.\n\tTicketServerClient is not set: {0}", e.ToString(), gohubConnect.Port));
                }
            }
        }

        /// <summary>
        /// Builds and starts a ticket client identified by the instance certificate and its
        /// subject, with the entry assembly's name and version and the logging handlers attached.
        /// </summary>
        private TicketServerClient InitNewTicketServerClient(X509Certificate2 caCert, X509Certificate2 cuCert)
        {
            AEDO.Logging.Log.Information("Start GetTicket.");

            TicketServerClient ticketClient = new TicketServerClient();
            ticketClient.Message = "";
            ticketClient.CACertificate = caCert;
            ticketClient.CUSubject = caCert != null ? caCert.SubjectName.Format(false) : null;
            ticketClient.ClientName = Assembly.GetEntryAssembly().GetName().Name;
            ticketClient.ClientVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            ticketClient.TicketServerResponsed += new Action<TicketServerClient, TicketResponse>(TicketClient_TicketServerResponsed);
            ticketClient.ProgramStateChanged += new Action<TicketServerClient, ProgramStateList>(TicketClient_ProgramStateChanged);

            ticketClient.Start(true);

            return ticketClient;
        }

        /// <summary>
        /// Logs only, checking a client error first and missing ticket data second.
        /// </summary>
        private void TicketClient_TicketServerResponsed(TicketServerClient client, TicketResponse response)
        {
            if (client.Error != null)
            {
                AEDO.Logging.Log.Error("Ticket for\n\t{0}\n\tnot received. {1}", client.CUSubject, client.Error);
                return;
            }
            if (response.Data == null)
            {
                AEDO.Logging.Log.Error("Not received TicketData for {0}", client.CUSubject);
                return;
            }

            AEDO.Logging.Log.Information("Ticket for\n\t{0}\n\treceived: Id={1}, StartTime={2}, EndTime={3}, Message={4}",
                client.CUSubject, response.Id, response.StartTime, response.EndTime, response.Message);
        }

        /// <summary>
        /// Logs state changes at error level, and accepts a null client.
        /// </summary>
        private void TicketClient_ProgramStateChanged(TicketServerClient client, ProgramStateList state)
        {
            AEDO.Logging.Log.Error("Ticket client for\n\t{0}\n\tprograms state changed: {1}.", client != null ? client.CUSubject : "empty subject", state.ToString());
        }

        /// <summary>
        /// Formats a fault as "Server failed: (id)" followed by one tab-indented line per error,
        /// giving its severity, code and message.
        /// </summary>
        private String ComposeMessage(ErrorsFault errorsFault)
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("Server failed: ({0})", errorsFault.IssueID);
            foreach (Error error in errorsFault.Errors)
            {
                result.AppendFormat("\n\t{0} ({1}) {2}", error.Severity, error.Code, error.Message);
            }
            return result.ToString();
        }

        /// <summary>
        /// Throws NotSupportedException when the client sent no version or a version older than
        /// RequiredClientVersion; an equal version is accepted. The exception reaches the outer
        /// catch in Execute, which sends it to the client.
        /// </summary>
        private void CheckVersions(Version clientVersion)
        {
            if (clientVersion == null)
            {
                string message = string.Format(
                   "Used Gohub Client version not supported by Gohub Server. Required Gohub Client Version is {0} or higher. Gohub Server version is {1}"
                   , GohubComponent.RequiredClientVersion, GohubComponent.CurrentVersion
                );
                throw new NotSupportedException(message);
            }
            if (clientVersion < GohubComponent.RequiredClientVersion)
            {
                string message = string.Format(
                   "Used Gohub Client version is {0} not supported by Gohub Server. Required Gohub Client Version is {1} or higher. Gohub Server version is {2}"
                   , clientVersion, GohubComponent.RequiredClientVersion, GohubComponent.CurrentVersion
                );
                throw new NotSupportedException(message);
            }
            string logMessage = string.Format(
               "Gohub Server version is {0}. Connected client version is {1}. Required Gohub Client Version is {2} or higher. "
               , GohubComponent.CurrentVersion, clientVersion, GohubComponent.RequiredClientVersion
            );
            Log.Information(logMessage);
        }
        #endregion
    }
}
