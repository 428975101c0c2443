// Stand-in for LordaLia.TicketServer.Client, the client of the licence (ticket) server of another
// product that can't be had. The licence check stays in force: this client never holds a ticket.
// Start asks for one and is always refused: ProgramState never becomes ValidTime, and Error says why.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace LordaLia.TicketServer
{
    /// <summary>State of the program's licence as the ticket client sees it.</summary>
    public enum ProgramStateList
    {
        Unknown,
        NoTicket,
        ValidTime
    }

    /// <summary>The ticket server's answer to one request.</summary>
    public class TicketResponse
    {
        public string Id;
        public DateTime StartTime;
        public DateTime EndTime;
        public string Message;
        /// <summary>The ticket itself; null when no ticket was given.</summary>
        public byte[] Data;
    }
}

namespace LordaLia.TicketServer.Client
{
    using LordaLia.TicketServer;

    public class TicketServerClient
    {
        public string Message { get; set; }
        public X509Certificate2 CACertificate { get; set; }
        public string CUSubject { get; set; }
        public string ClientName { get; set; }
        public string ClientVersion { get; set; }

        public ProgramStateList ProgramState { get; private set; }

        /// <summary>Why the last request got no ticket; null before the first request.</summary>
        public Exception Error { get; private set; }

        public event Action<TicketServerClient, TicketResponse> TicketServerResponsed;
        public event Action<TicketServerClient, ProgramStateList> ProgramStateChanged;

        /// <summary>
        /// Asks for a ticket: at once when wait is true, otherwise on a pool thread. The answer is
        /// always a refusal.
        /// </summary>
        public void Start(bool wait)
        {
            if (wait)
                RequestTicket();
            else
                ThreadPool.QueueUserWorkItem(state => RequestTicket());
        }

        /// <summary>Whether the ticket server can be reached; it can't, so false, with Error set.</summary>
        public bool CheckConnection()
        {
            Error = Refusal();
            return false;
        }

        private void RequestTicket()
        {
            Error = Refusal();
            var response = new TicketResponse { Message = Error.Message };
            if (ProgramState != ProgramStateList.NoTicket)
            {
                ProgramState = ProgramStateList.NoTicket;
                if (ProgramStateChanged != null)
                    ProgramStateChanged(this, ProgramState);
            }
            if (TicketServerResponsed != null)
                TicketServerResponsed(this, response);
        }

        private Exception Refusal()
        {
            return new UnauthorizedAccessException(String.Format(
                "Licence refused for '{0}' ({1} {2}): no ticket server can be reached from here, so no ticket is issued and the program state stays {3}.",
                CUSubject, ClientName, ClientVersion, ProgramStateList.NoTicket));
        }
    }
}
