/*
 * Runs the service. It reads proxy settings for the crypto server. For each configured connection
 * it then finds the instance and user certificates, gets a ticket from the ticket server and
 * probes local connections. It starts one background listener thread per connection whose ticket
 * is in ValidTime. Each listener accepts TCP connections and hands each one to a MessageLoop on
 * its own background thread; all of them share the serializer, the storage type and the single
 * Crypto created here. Stop clears the flag that listeners check between connections, and Dispose
 * calls Stop and then releases the Crypto.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;

using LordaLia.Gohub.Service.Settings;
using LordaLia.TicketServer;
using LordaLia.TicketServer.Client;
using LordaLia.WCFErrorHandlers;

using AEDO.Logging;
using System.Configuration;
using LordaLia.Gohub.Service.Properties;

namespace LordaLia.Gohub.Service
{
    /// <summary>
    /// Реализует всю логику работы сервиса Gohub.
    /// </summary>
    internal class Application : IDisposable
    {
        #region Fields
        /// <summary>
        /// Passed unchanged to every MessageLoop the listeners create, so one instance serves all
        /// connections.
        /// </summary>
        private ISerializer Serializer;
        /// <summary>
        /// Created once in the constructor and shared by every MessageLoop and its
        /// RequestDispatcher; Dispose releases it.
        /// </summary>
        private Crypto _crypto;
        /// <summary>
        /// Storage type handed unchanged to each MessageLoop.
        /// </summary>
        private Type _storageType;
        /// <summary>
        /// Each listener reads this before it waits for the next connection, so clearing it does
        /// not interrupt a wait already in progress.
        /// </summary>
        private Boolean _Continue = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the proxy list from the userSettings group of the service executable's
        /// configuration. The last entry whose serverType is "CSK" wins, because each match
        /// overwrites the values taken from earlier ones.
        /// </summary>
        public Application(ISerializer serializer, Type storageType)
        {
            try
            {
                // Opens the configuration of the service exe by its full path (see GetConfigPath),
                // not the configuration of whatever process is current.
                Configuration commonConfig = ConfigurationManager.OpenExeConfiguration(GetConfigPath());
                UserSettingsGroup userSettingsGroup = (UserSettingsGroup)commonConfig.SectionGroups["userSettings"];
                ProxySettingsSection database = (ProxySettingsSection)userSettingsGroup.Sections["LordaLia.Gohub.Proxy.Properties.Settings"];
                // When the section is absent, an empty one is created and attached in memory, so
                // the loop below finds no proxies and the settings-based Crypto constructor is
                // used.
                if (database == null)
                {
                    database = new ProxySettingsSection();
                    userSettingsGroup.Sections.Add("LordaLia.Gohub.Proxy.Properties.Settings", database);
                }

                // Empty strings mean that no CSK entry was found; the port test below relies on
                // that.
                string csk_serverAddress = "";
                string csk_TcpPort = "";
                string csk_UserName = "";
                string csk_UserPassword = "";

                if (database.Proxies != null)
                    for (int i = 0; i < database.Proxies.Count; i++)
                    {
                        if (database.Proxies[i] != null)
                        {
                            if (database.Proxies[i].serverType == "CSK")
                            {
                                csk_serverAddress = database.Proxies[i].serverAddress;
                                csk_TcpPort = database.Proxies[i].tcpPort;
                                csk_UserName = database.Proxies[i].userName;
                                csk_UserPassword = database.Proxies[i].userPassword;
                            }
                        }

                    }

                Serializer = serializer;
                _storageType = storageType;

                // A non-empty port selects the explicit proxy parameters, and the port must parse
                // as an integer or Convert.ToInt32 throws and construction fails. Otherwise Crypto
                // takes its proxy from the application settings.
                if (csk_TcpPort != "")
                    _crypto = new Crypto(csk_serverAddress, Convert.ToInt32(csk_TcpPort), csk_UserName, csk_UserPassword);
                else
                    _crypto = new Crypto();


            }
            catch
            {
                // Disposes the partly built object, which calls Stop and releases any Crypto
                // already created, then rethrows the original exception.
                using (this) { throw; };
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the full path of LordaLia.Gohub.Service.exe in the directory that holds the
        /// executing assembly, so the configuration of that exe is read even when another host
        /// loads this code.
        /// </summary>
        private static String GetConfigPath()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            String serviceDir = Path.GetDirectoryName(assembly.Location);
            return Path.Combine(serviceDir, "LordaLia.Gohub.Service.exe");
        }


        /// <summary>
        /// Logs ticket state changes only, and accepts a null client.
        /// </summary>
        private void TicketClient_ProgramStateChanged(TicketServerClient client, ProgramStateList state)
        {
            AEDO.Logging.Log.Information("Application. Ticket client for \n\t{0}\n\tprograms state changed: {1}.", client != null ? client.CUSubject : "empty subject", state.ToString());
        }

        /// <summary>
        /// Logs the outcome of a ticket request: a client error first, then missing ticket data,
        /// otherwise the ticket details. No state is changed.
        /// </summary>
        private void TicketClient_TicketServerResponsed(TicketServerClient client, TicketResponse response)
        {
            if (client.Error != null)
            {
                AEDO.Logging.Log.Error("Application. Ticket for \n\t{0}\n\tnot received. {1}", client.CUSubject, client.Error);
                return;
            }
            if (response.Data == null)
            {
                AEDO.Logging.Log.Error("Application. Not received TicketData for {0}", client.CUSubject);
                return;
            }

            AEDO.Logging.Log.Information("Application. Ticket for \n\t{0}\n\treceived: Id={1}, StartTime={2}, EndTime={3}, Message={4}",
                client.CUSubject, response.Id, response.StartTime, response.EndTime, response.Message);
        }

        /// <summary>
        /// Освобождает все ресурсы.
        /// </summary>
        public void Dispose()
        {
            // The using disposes the Crypto captured on entry even though _crypto is set to null
            // inside, and a null _crypto is allowed by using.
            using (_crypto)
            {
                try
                {
                    // Exceptions from Stop are swallowed so that disposal still proceeds.
                    Stop();
                }
                catch { }
                finally
                {
                    _crypto = null;
                }
            }
        }

        /// <summary>
        /// Builds a ticket client identified by the instance certificate and its subject, adds the
        /// entry assembly's name and version, hooks the logging handlers and starts it. The caller
        /// reads ProgramState later to decide whether the connection gets a listener.
        /// </summary>
        private TicketServerClient GetTicket(X509Certificate2 caCert, X509Certificate2 cuCert)
        {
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
        /// Finds certificates, collects tickets, probes connections and spawns listeners, then
        /// returns; the listeners keep running on background threads afterwards.
        /// </summary>
        public void Execute(List<GohubConnect> Connects)
        {
            try
            {
                try
                {
                    // Both lists stay index-aligned with Connects, so Connects[i] uses
                    // CACertificates[i] and CUCertificates[i] in the loops below.
                    List<X509Certificate2> CACertificates = new List<X509Certificate2>();
                    List<X509Certificate2> CUCertificates = new List<X509Certificate2>();
                    foreach (GohubConnect gohubConnect in Connects)
                    {
                        AEDO.Logging.Log.Information("Thread starting for\n\tport: " + gohubConnect.Port + "\n\tsubject: " + gohubConnect.InstanceCertificateSubject);
                        X509Certificate2 caCert = CertificateManager.FindCertificateBySubject(gohubConnect.InstanceCertificateSubject, false);
                        if (caCert != null)
                        {
                            AEDO.Logging.Log.Information(String.Format("Port: {1}. Found instance certificate:\n\t{0}", caCert, gohubConnect.Port));
                            CACertificates.Add(caCert);
                        }
                        else
                        {
                            AEDO.Logging.Log.Error("Port: {0}. No instance certificate to run service. Gohub service will be stopped.", gohubConnect.Port);
                            AEDO.Logging.Log.Information("Port: {0}. Thread stopped", gohubConnect.Port);
                            // A missing instance certificate for any one connection ends the whole
                            // process with exit code 1, so none of the connections start.
                            Environment.Exit(1);
                            return;
                        }
                        // Local endpoints need a user certificate from the store now, and a
                        // missing one also ends the process. Remote endpoints receive theirs from
                        // the client later, in MessageLoop.
                        if (!gohubConnect.IsRemouteEndpoint)
                        {
                            X509Certificate2 cuCert = CertificateManager.FindCertificateBySubject(gohubConnect.UserCertificateSubject, true);
                            if (cuCert != null)
                            {
                                AEDO.Logging.Log.Information(String.Format("Port: {1}. User certificate had choosen:\n\t{0}", cuCert, gohubConnect.Port));
                                CUCertificates.Add(cuCert);
                            }
                            else
                            {
                                AEDO.Logging.Log.Error("Port: {0}. User Certificate to run service. Gohub service will be stopped.", gohubConnect.Port);
                                AEDO.Logging.Log.Information("Port: {0}. Thread stopped", gohubConnect.Port);
                                Environment.Exit(1);
                                return;
                            }
                        }
                        else
                        {
                            // A null placeholder keeps the user list aligned with Connects for
                            // remote endpoints.
                            CUCertificates.Add(null);
                        }
                    }

                    AEDO.Logging.Log.Information("Collect tickets from TicketServer . . .");
                    for (int i = 0; i < Connects.Count; i++)
                    {
                        AEDO.Logging.Log.Information("Get ticket from TicketServer by\n\t{0}\n\tfor {1}, {2}", Connects[i].InstanceCertificateSubject, Connects[i].Port, Connects[i].UserCertificateSubject);
                        if (Connects[i].IsRemouteEndpoint)
                        {
                            // A remote endpoint has no user certificate yet, so the instance
                            // certificate is passed in both positions.
                            Connects[i].TicketServerClient = GetTicket(CACertificates[i], CACertificates[i]);
                        }
                        else
                        {
                            Connects[i].TicketServerClient = GetTicket(CACertificates[i], CUCertificates[i]);
                        }
                    }

                    // Probes local connections before any listener starts; its failures are only
                    // logged and do not prevent the listeners below.
                    CheckConnection(Connects);

                    for (int i = 0; i < Connects.Count; i++)
                    {
                        // Only connections whose ticket client reached ValidTime get a listener;
                        // the others are logged and skipped.
                        if (Connects[i].TicketServerClient != null && Connects[i].TicketServerClient.ProgramState == ProgramStateList.ValidTime)
                        {
                            if (Connects[i].IsRemouteEndpoint)
                            {
                                // A remote endpoint gets an empty certificate here, and
                                // MessageLoop replaces it with the one the client sends.
                                SpawnListenerThread(Connects[i], CACertificates[i], new X509Certificate2());
                            }
                            else
                            {
                                SpawnListenerThread(Connects[i], CACertificates[i], CUCertificates[i]);
                            }
                        }
                        else
                        {
                            AEDO.Logging.Log.Information("Port: {2}. GohubConnection {0} has some problems:\n\t{1}", string.Format("(user: {0} / instance: {1})",
                                Connects[i].UserCertificateSubject,
                                Connects[i].InstanceCertificateSubject), Connects[i].TicketServerClient.Error.ToString(), Connects[i].Port
                            );
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // Cancels the thread abort so the method finishes normally and logs through
                    // the finally block.
                    Thread.ResetAbort();
                }
                catch (Exception e)
                {
                    // Any other failure is logged and swallowed, and listeners already spawned
                    // keep running.
                    AEDO.Logging.Log.Error(e);
                }
            }
            finally
            {
                AEDO.Logging.Log.Information("MainThread stopped");
            }
        }

        private void SpawnListenerThread(GohubConnect gohubConnect, X509Certificate2 caCert, X509Certificate2 cuCert)
        {
            AEDO.Logging.Log.Information("Spawn listener on port {0}", gohubConnect.Port);
            // Background threads do not keep the process alive after the foreground threads end.
            new Thread(() => RunListener(gohubConnect, caCert, cuCert))
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// For each local connection with a ValidTime ticket, builds an ASClientCommutator and
        /// disposes it at once, so a failing construction shows up as an exception here. Remote
        /// connections are skipped. The try wraps the whole loop, so the first exception stops the
        /// checks of all remaining connections.
        /// </summary>
        private static void CheckConnection(List<GohubConnect> Connects)
        {
            // Starts at -1 and is incremented before each connection is checked, so inside the
            // catch blocks it indexes the connection that failed.
            int GohubConnectIndex = -1;
            try
            {
                foreach (GohubConnect gohubConnect in Connects)
                {
                    GohubConnectIndex++;
                    if (!gohubConnect.IsRemouteEndpoint)
                    {
                        if (gohubConnect.TicketServerClient != null && gohubConnect.TicketServerClient.ProgramState == ProgramStateList.ValidTime)
                        {
                            ASClientCommutator cuc = new ASClientCommutator(
                                gohubConnect.UserCertificateSubject,
                                gohubConnect.UserPasswordHash,
                                gohubConnect.HubServiceUri, gohubConnect.TicketServerClient,
                                gohubConnect.Port, gohubConnect.UtlcHubServiceUri
                            );
                            // Disposes the probe if it implements IDisposable; otherwise the as
                            // cast yields null, which using accepts.
                            using (cuc as IDisposable) { }
                        }
                        else
                        {
                            AEDO.Logging.Log.Information("Port: {1}. GohubConnection\n\t{0}\n\tis fail", string.Format("(user: {0} / instance: {1})",
                                    gohubConnect.UserCertificateSubject,
                                    gohubConnect.InstanceCertificateSubject)
                                    , gohubConnect.Port
                                );
                        }
                    }
                }
            }
            catch (System.Reflection.TargetInvocationException tie)
            {
                // A fault raised inside a reflective call arrives wrapped, so the inner
                // ErrorsFault is unwrapped to log its readable text.
                FaultException<ErrorsFault> errorsFault = tie.InnerException as FaultException<ErrorsFault>;
                if (errorsFault != null)
                {
                    AEDO.Logging.Log.Error("Port: {0}. " + Utility.FaultExceptionErrorsFaultToString(errorsFault), Connects[GohubConnectIndex].Port);
                }
                else
                {
                    AEDO.Logging.Log.Error(tie);
                }
            }
            catch (FaultException<ErrorsFault> fault)
            {
                AEDO.Logging.Log.Error("Port: {0}. " + Utility.FaultExceptionErrorsFaultToString(fault), Connects[GohubConnectIndex].Port);
            }
            catch (Exception exp)
            {
                AEDO.Logging.Log.Error("Port: {0}. " + exp.ToString(), Connects[GohubConnectIndex].Port);
            }
        }

        /// <summary>
        /// Запускает цикл приема и обработки входящих соединений.
        /// </summary>
        private void RunListener(GohubConnect gohubConnect, X509Certificate2 caCert, X509Certificate2 cuCert)
        {
            // The port string must parse as an integer, otherwise the listener thread ends with an
            // exception.
            IConnectionListener listener = new TcpConnectionListener(Convert.ToInt32(gohubConnect.Port));
            try
            {
                // The loop ends when Stop has cleared the flag or when WaitConnection returns
                // null.
                while (_Continue)
                {
                    AEDO.Logging.Log.Information("Port: {0}. Wait input connections . . .", gohubConnect.Port);
                    IConnection connection = listener.WaitConnection();
                    if (connection == null) break;

                    // Each connection gets its own MessageLoop and background thread, so a slow
                    // client does not hold up accepting the next one; the serializer, storage type
                    // and Crypto are shared among them.
                    MessageLoop messageLoop = new MessageLoop(Serializer, _storageType, connection, _crypto);
                    Thread workingThread = new Thread(() => messageLoop.Execute(gohubConnect, caCert, cuCert));
                    workingThread.IsBackground = true;
                    workingThread.Start();

                    AEDO.Logging.Log.Information("Start Message Loop thread. Port: {0}; ThreadId: {1}", gohubConnect.Port, workingThread.ManagedThreadId);
                }
            }
            finally
            {
                // Cancels any pending wait when the loop ends, whether it ends normally or through
                // an exception.
                if (listener != null) listener.CancelWaiting();
                AEDO.Logging.Log.Information("Port: {0}. ListenerThread stopped", gohubConnect.Port);
            }
        }

        /// <summary>
        /// Only clears the flag. Listeners notice it after their current wait returns, and message
        /// loops already running are not stopped.
        /// </summary>
        public void Stop()
        {
            _Continue = false;
        }
        #endregion
    }
}
