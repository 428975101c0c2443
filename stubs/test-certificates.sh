#!/bin/sh
# Makes self-signed test certificates with the subjects the service looks up (its settings
# InstanceCertificateSubject and UserCertificateSubject, and the endpoint in app.config) and adds
# them to the machine certificate stores CertificateManager opens: "LordaLia Gohub Instance
# Service" and "LordaLia Gohub Service" (under Mono: /usr/share/.mono/certs/<store>, so run it as
# root). certmgr only knows the standard store names, so Mono's csharp shell adds them through
# X509Store, and keeps each private key where Mono's store finds it: in the machine key store under
# the hex of the certificate's hash. Needs openssl and mono-complete.
# Usage: sh stubs/test-certificates.sh ["CN=instance subject" ["CN=user subject"]]
set -e
instance=${1:-"CN=Gohub Test Instance"}
user=${2:-"CN=Gohub Test User"}
dir=$(mktemp -d)
add() { # subject store
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/$1" \
        -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
    openssl pkcs12 -export -in "$dir/cert.pem" -inkey "$dir/key.pem" -passout pass:gohub \
        -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -out "$dir/cert.pfx"
    x=System.Security.Cryptography
    csharp -r:Mono.Security -e "
        var c = new $x.X509Certificates.X509Certificate2(\"$dir/cert.pfx\", \"gohub\", $x.X509Certificates.X509KeyStorageFlags.Exportable);
        var s = new $x.X509Certificates.X509Store(\"$2\", $x.X509Certificates.StoreLocation.LocalMachine);
        s.Open($x.X509Certificates.OpenFlags.ReadWrite); s.Add(c); s.Close();
        var k = new $x.RSACryptoServiceProvider(new $x.CspParameters { KeyContainerName = Mono.Security.Cryptography.CryptoConvert.ToHex(new Mono.Security.X509.X509Certificate(c.RawData).Hash), Flags = $x.CspProviderFlags.UseMachineKeyStore });
        k.ImportParameters((($x.RSA)c.PrivateKey).ExportParameters(true)); k.PersistKeyInCsp = true;"
    echo "added '$1' to the machine store '$2'"
}
add "$instance" "LordaLia Gohub Instance Service"
add "$user" "LordaLia Gohub Service"
rm -rf "$dir"
