/*
 * Attaches a ClientError.Code to each client failure. Every constructor builds the message from
 * that code, appends " -- " and a description when one is given, and stores the code so callers
 * can branch on it through Code.
 */
using System;

namespace LordaLia.Gohub.Client.Core
{
    public class ClientException : ApplicationException
    {
        private ClientError.Code _code;

        public ClientException(ClientError.Code code)
            : base(Format(code))
        {
            _code = code;
        }

        public ClientException(ClientError.Code code, Exception innerException)
            : base(Format(code), innerException)
        {
            _code = code;
        }

        public ClientException(ClientError.Code code, string description)
            : base(Format(code) + " -- " + description)
        {
            _code = code;
        }

        public ClientException(ClientError.Code code, string description, Exception innerException)
            : base(Format(code) + " -- " + description, innerException)
        {
            _code = code;
        }

        public ClientError.Code Code
        {
            get
            {
                return _code;
            }
        }

        private static string Format(ClientError.Code code)
        {
            // Uses the enum's int value, so a code whose value is 12 gives "Gohub client error
            // [12] -- " followed by the title from GetTitle.
            return string.Format("Gohub client error [{0}] -- {1}", (int)code, ClientError.GetTitle(code));
        }
    }
}
