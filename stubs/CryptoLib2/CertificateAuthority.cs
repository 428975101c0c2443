// Stand-in for the CA server behind LordaLia.CryptoLib2's CryptoSession.AcceptRequest (a server of
// another product that can't be had): a test CA that checks a PKCS#10 request's own signature and
// issues an X.509 v3 certificate for its subject and public key, valid one year, signed with
// SHA-256/RSA. The CA's certificate and key are ca.cer (DER) and ca.key (RSA key as .NET XML) in the
// session's certificates directory; when they are missing the CA makes them, self-signed, named
// CN=<server name>. Built with Mono.Security's ASN.1 helpers (CertificateRequest is not available
// under Mono).
using System;
using System.IO;
using System.Security.Cryptography;
using Mono.Security;
using Mono.Security.X509;

namespace LordaLia.CryptoLib2
{
    internal class CertificateAuthority
    {
        const string RsaEncryption = "1.2.840.113549.1.1.1";
        const string Sha1WithRsa = "1.2.840.113549.1.1.5";
        const string Sha256WithRsa = "1.2.840.113549.1.1.11";
        static readonly object FilesLock = new object();

        private readonly string _name;
        private readonly string _directory;

        public CertificateAuthority(string serverName, string directory)
        {
            _name = string.IsNullOrEmpty(serverName) ? "Test CA" : serverName;
            _directory = directory;
        }

        /// <summary>The DER certificate issued for a DER PKCS#10 request.</summary>
        public byte[] Issue(byte[] request)
        {
            ASN1 info, subject, publicKeyInfo;
            try
            {
                // CertificationRequest ::= SEQUENCE { info, signatureAlgorithm, signature BIT STRING }
                // info ::= SEQUENCE { version, subject Name, subjectPKInfo, [0] attributes }
                var certificationRequest = new ASN1(request);
                info = certificationRequest[0];
                subject = info[1];
                publicKeyInfo = info[2];
                string algorithm = ASN1Convert.ToOid(certificationRequest[1][0]);
                HashAlgorithmName hash = algorithm == Sha256WithRsa ? HashAlgorithmName.SHA256
                    : algorithm == Sha1WithRsa ? HashAlgorithmName.SHA1
                    : throw new CryptoLib2Exception(CryptoLib2Exception.BadRequest, "Unsupported request signature algorithm " + algorithm);
                byte[] signature = Skip(certificationRequest[2].Value, 1);
                using (RSA requester = PublicKey(publicKeyInfo))
                {
                    if (!requester.VerifyData(info.GetBytes(), signature, hash, RSASignaturePadding.Pkcs1))
                        throw new CryptoLib2Exception(CryptoLib2Exception.BadRequest, "The certificate request's signature is not valid");
                }
            }
            catch (CryptoLib2Exception)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new CryptoLib2Exception(CryptoLib2Exception.BadRequest, "The certificate request can't be read", ex);
            }

            lock (FilesLock)
            {
                RSA caKey;
                byte[] caCertificate = LoadOrCreate(out caKey);
                using (caKey)
                {
                    ASN1 issuer = new ASN1(caCertificate)[0][3]; // the CA's subject in its TBSCertificate
                    return Build(subject, publicKeyInfo, issuer, caKey, false);
                }
            }
        }

        byte[] LoadOrCreate(out RSA key)
        {
            string certificatePath = Path.Combine(_directory, "ca.cer");
            string keyPath = Path.Combine(_directory, "ca.key");
            key = new RSACryptoServiceProvider(2048);
            if (File.Exists(certificatePath) && File.Exists(keyPath))
            {
                key.FromXmlString(File.ReadAllText(keyPath));
                return File.ReadAllBytes(certificatePath);
            }

            ASN1 name = X501.FromString("CN=" + _name);
            byte[] certificate = Build(name, PublicKeyInfo(key), name, key, true);
            Directory.CreateDirectory(_directory);
            File.WriteAllText(keyPath, key.ToXmlString(true));
            File.WriteAllBytes(certificatePath, certificate);
            return certificate;
        }

        static byte[] Build(ASN1 subject, ASN1 publicKeyInfo, ASN1 issuer, RSA issuerKey, bool isCA)
        {
            byte[] serial = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(serial);
            serial[0] &= 0x7F; // a positive INTEGER

            var version = new ASN1(0xA0);
            version.Add(ASN1Convert.FromInt32(2)); // v3
            var validity = new ASN1(0x30);
            validity.Add(ASN1Convert.FromDateTime(DateTime.UtcNow.AddMinutes(-5)));
            validity.Add(ASN1Convert.FromDateTime(DateTime.UtcNow.AddYears(isCA ? 10 : 1)));

            var tbs = new ASN1(0x30);
            tbs.Add(version);
            tbs.Add(new ASN1(0x02, serial));
            tbs.Add(Algorithm(Sha256WithRsa));
            tbs.Add(issuer);
            tbs.Add(validity);
            tbs.Add(subject);
            tbs.Add(publicKeyInfo);
            if (isCA)
            {
                // extensions [3]: basicConstraints, critical, cA TRUE
                var constraints = new ASN1(0x30);
                constraints.Add(new ASN1(0x01, new byte[] { 0xFF }));
                var extension = new ASN1(0x30);
                extension.Add(ASN1Convert.FromOid("2.5.29.19"));
                extension.Add(new ASN1(0x01, new byte[] { 0xFF }));
                extension.Add(new ASN1(0x04, constraints.GetBytes()));
                var extensions = new ASN1(0x30);
                extensions.Add(extension);
                var tagged = new ASN1(0xA3);
                tagged.Add(extensions);
                tbs.Add(tagged);
            }

            byte[] signature = issuerKey.SignData(tbs.GetBytes(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var certificate = new ASN1(0x30);
            certificate.Add(tbs);
            certificate.Add(Algorithm(Sha256WithRsa));
            certificate.Add(new ASN1(0x03, Prepend(0, signature)));
            return certificate.GetBytes();
        }

        static ASN1 Algorithm(string oid)
        {
            var algorithm = new ASN1(0x30);
            algorithm.Add(ASN1Convert.FromOid(oid));
            algorithm.Add(new ASN1(0x05));
            return algorithm;
        }

        /// <summary>SubjectPublicKeyInfo ::= SEQUENCE { rsaEncryption, BIT STRING RSAPublicKey { n, e } }</summary>
        static ASN1 PublicKeyInfo(RSA key)
        {
            RSAParameters p = key.ExportParameters(false);
            var rsaKey = new ASN1(0x30);
            rsaKey.Add(ASN1Convert.FromUnsignedBigInteger(p.Modulus));
            rsaKey.Add(ASN1Convert.FromUnsignedBigInteger(p.Exponent));
            var info = new ASN1(0x30);
            info.Add(Algorithm(RsaEncryption));
            info.Add(new ASN1(0x03, Prepend(0, rsaKey.GetBytes())));
            return info;
        }

        static RSA PublicKey(ASN1 publicKeyInfo)
        {
            if (ASN1Convert.ToOid(publicKeyInfo[0][0]) != RsaEncryption)
                throw new CryptoLib2Exception(CryptoLib2Exception.BadRequest, "Only RSA keys are certified");
            var rsaKey = new ASN1(Skip(publicKeyInfo[1].Value, 1));
            var key = new RSACryptoServiceProvider();
            key.ImportParameters(new RSAParameters
            {
                Modulus = Unsigned(rsaKey[0].Value),
                Exponent = Unsigned(rsaKey[1].Value),
            });
            return key;
        }

        static byte[] Unsigned(byte[] integer)
        {
            int zeros = 0;
            while (zeros < integer.Length - 1 && integer[zeros] == 0)
                zeros++;
            return Skip(integer, zeros);
        }

        static byte[] Skip(byte[] bytes, int count)
        {
            var result = new byte[bytes.Length - count];
            Buffer.BlockCopy(bytes, count, result, 0, result.Length);
            return result;
        }

        static byte[] Prepend(byte first, byte[] bytes)
        {
            var result = new byte[bytes.Length + 1];
            result[0] = first;
            Buffer.BlockCopy(bytes, 0, result, 1, bytes.Length);
            return result;
        }
    }
}
