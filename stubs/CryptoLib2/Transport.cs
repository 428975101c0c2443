// Stand-in for LordaLia.CryptoLib2's transport interfaces and error types (a library of another
// product that can't be had): the byte channel a CA request and its answer travel over, the
// library's exception with its error code, and its code page numbers.
using System;

namespace LordaLia.CryptoLib2
{
    public interface ISender
    {
        void Send(byte[] data, uint offset, uint size);
    }

    public interface IReceiver
    {
        /// <summary>Reads up to size bytes into data at offset; 0 means the message has ended.</summary>
        uint Receive(byte[] data, uint offset, uint size);
    }

    /// <summary>
    /// Both directions of a channel. It is not IDisposable: 007's RequestorTransport implements it
    /// with Send and Receive only, so an implementation that owns resources declares IDisposable itself.
    /// </summary>
    public interface ITransport : ISender, IReceiver
    {
    }

    /// <summary>A transport gave no message or a broken one.</summary>
    public class TransportError : CryptoLib2Exception
    {
        public TransportError(string message) : base(CryptoLib2Exception.BadRequest, message) { }
    }

    /// <summary>
    /// Error of the library. ErrCode says what failed; the codes are this stand-in's own (below).
    /// </summary>
    public class CryptoLib2Exception : Exception
    {
        public const int KeyNotFound = 2;         // no such key medium, device or key file
        public const int KeyNotOpened = 3;        // the key file can't be opened: wrong password or not PKCS#12
        public const int NoPrivateKey = 4;        // the certificate opened has no private key
        public const int InvalidSignature = 5;    // the signature is malformed or doesn't match the data
        public const int CertificateNotValid = 6; // the signer's certificate was not valid at signing time
        public const int BadRequest = 9;          // a CA request that can't be read or whose signature fails

        public CryptoLib2Exception(int errCode, string message) : this(errCode, message, null) { }

        public CryptoLib2Exception(int errCode, string message, Exception inner) : base(message, inner)
        {
            ErrCode = errCode;
        }

        public int ErrCode { get; private set; }
    }

    public static class CodePages
    {
        public const int UNICODE_UTF8 = 65001;
    }
}
