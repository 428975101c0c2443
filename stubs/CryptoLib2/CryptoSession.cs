// Stand-in for LordaLia.CryptoLib2's sessions (a library of another product that can't be had):
// CryptoSession opens a signer key (Logon), verifies signatures (Verify) and, on the CA server side,
// answers certificate requests (AcceptRequest); SignerSession signs with the opened key. Signatures
// are detached CMS/PKCS#7 SignedData (SignedCms) with the signer's certificate and signing time.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace LordaLia.CryptoLib2
{
    public class CryptoSession : IDisposable
    {
        private readonly string _serverName;
        private readonly string _certificatesDir;
        private readonly CertificateValidationMode _mode;

        internal CryptoSession(string serverName, string certificatesDir, CertificateValidationMode mode)
        {
            _serverName = serverName;
            _certificatesDir = certificatesDir;
            _mode = mode;
        }

        /// <summary>Opens the key of the first device of the first medium (see CryptoSystem).</summary>
        public SignerSession Logon(string password)
        {
            return Logon(password, 0, 0);
        }

        /// <summary>Opens the key of device deviceIndex of medium typeIndex, as CryptoSystem.GetCryptoDevices lists them.</summary>
        public SignerSession Logon(string password, int typeIndex, int deviceIndex)
        {
            return Logon(CryptoSystem.KeyFile(typeIndex, deviceIndex), password);
        }

        /// <summary>Opens the PKCS#12 (PFX) key file keyPath.</summary>
        public SignerSession Logon(string keyPath, string password)
        {
            byte[] key;
            try
            {
                key = File.ReadAllBytes(keyPath);
            }
            catch (Exception ex)
            {
                throw new CryptoLib2Exception(CryptoLib2Exception.KeyNotFound, "Key file can't be read: " + keyPath, ex);
            }
            return Logon(key, password);
        }

        /// <summary>Opens a PKCS#12 (PFX) key given as bytes.</summary>
        public SignerSession Logon(byte[] key, string password)
        {
            X509Certificate2 certificate;
            try
            {
                certificate = new X509Certificate2(key, password, X509KeyStorageFlags.Exportable);
            }
            catch (Exception ex)
            {
                throw new CryptoLib2Exception(CryptoLib2Exception.KeyNotOpened, "The key can't be opened: wrong password or not a PKCS#12 key", ex);
            }
            if (!certificate.HasPrivateKey)
                throw new CryptoLib2Exception(CryptoLib2Exception.NoPrivateKey, "The key holds no private key");
            return new SignerSession(new Signer(certificate));
        }

        /// <summary>
        /// Checks a detached CMS signature over data and returns who signed it. A malformed or wrong
        /// signature, and (EndCertOnly) a certificate not valid at signing time, throw CryptoLib2Exception.
        /// </summary>
        public SignerInfo Verify(byte[] data, byte[] signature)
        {
            var cms = new SignedCms(new ContentInfo(data), true);
            try
            {
                cms.Decode(signature);
                if (cms.SignerInfos.Count == 0)
                    throw new CryptographicException("The signature holds no signer");
                cms.SignerInfos[0].CheckSignature(_mode == CertificateValidationMode.EndCertOnly);
            }
            catch (CryptographicException ex)
            {
                throw new CryptoLib2Exception(CryptoLib2Exception.InvalidSignature, "The signature is not valid: " + ex.Message, ex);
            }

            System.Security.Cryptography.Pkcs.SignerInfo signer = cms.SignerInfos[0];
            DateTime? signTime = null;
            foreach (CryptographicAttributeObject attribute in signer.SignedAttributes)
            {
                foreach (AsnEncodedData value in attribute.Values)
                {
                    var time = value as Pkcs9SigningTime;
                    if (time != null)
                        signTime = time.SigningTime.ToLocalTime();
                }
            }

            DateTime at = signTime ?? DateTime.Now;
            if (at < signer.Certificate.NotBefore || at > signer.Certificate.NotAfter)
                throw new CryptoLib2Exception(CryptoLib2Exception.CertificateNotValid,
                    string.Format("The signer's certificate was not valid at {0}", at));

            return SignerInfo.FromCertificate(signer.Certificate, signTime);
        }

        /// <summary>
        /// The CA server side: reads one certificate request (a DER PKCS#10 request) from the
        /// transport and sends back the certificate issued for it (DER X.509) by this session's test
        /// CA, whose key and certificate are kept in the certificates directory (see CertificateAuthority).
        /// </summary>
        public void AcceptRequest(ITransport transport)
        {
            byte[] request = ReadAll(transport);
            if (request.Length == 0)
                throw new TransportError("No certificate request was received");

            byte[] certificate = new CertificateAuthority(_serverName, _certificatesDir).Issue(request);
            transport.Send(certificate, 0, (uint)certificate.Length);
        }

        static byte[] ReadAll(IReceiver receiver)
        {
            var buffer = new byte[4096];
            using (var message = new MemoryStream())
            {
                uint read;
                while ((read = receiver.Receive(buffer, 0, (uint)buffer.Length)) > 0)
                    message.Write(buffer, 0, (int)read);
                return message.ToArray();
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A logon on one signer key.</summary>
    public class SignerSession : IDisposable
    {
        private Signer _signer;

        internal SignerSession(Signer signer)
        {
            _signer = signer;
        }

        /// <summary>Detached CMS signature over data, with the signer's certificate and the signing time.</summary>
        public byte[] SignData(byte[] data)
        {
            if (_signer == null)
                throw new ObjectDisposedException("SignerSession");
            return _signer.Sign(data);
        }

        /// <summary>The key owner, read from the key's certificate.</summary>
        public SignerInfo SignerInfo
        {
            get
            {
                if (_signer == null)
                    throw new ObjectDisposedException("SignerSession");
                return SignerInfo.FromCertificate(_signer.Certificate, null);
            }
        }

        public void Dispose()
        {
            using (_signer)
            {
                _signer = null;
            }
        }
    }

    /// <summary>The certificate and private key a signer session signs with.</summary>
    public class Signer : IDisposable
    {
        internal Signer(X509Certificate2 certificate)
        {
            Certificate = certificate;
        }

        internal X509Certificate2 Certificate { get; private set; }

        internal byte[] Sign(byte[] data)
        {
            var cms = new SignedCms(new ContentInfo(data), true);
            var signer = new CmsSigner(Certificate) { IncludeOption = X509IncludeOption.EndCertOnly };
            signer.SignedAttributes.Add(new Pkcs9SigningTime(DateTime.Now));
            cms.ComputeSignature(signer);
            return cms.Encode();
        }

        public void Dispose()
        {
            Certificate = null;
        }
    }

    /// <summary>The client half of the library; 007 only keeps and disposes one, and nothing here needs it.</summary>
    public class CryptoClient : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
