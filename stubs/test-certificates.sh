#!/bin/sh
# Makes self-signed test certificates with the subjects the service looks up (its settings
# InstanceCertificateSubject and UserCertificateSubject, and the endpoint in app.config) and adds
# them to the machine certificate stores CertificateManager opens: "LordaLia Gohub Instance
# Service" and "LordaLia Gohub Service" (under Mono: /usr/share/.mono/certs/<store>, so run it as
# root). certmgr only knows the standard store names, so Mono's csharp shell adds them through
# X509Store. Needs openssl and mono-complete.
# Usage: sh stubs/test-certificates.sh ["CN=instance subject" ["CN=user subject"]]
set -e
instance=${1:-"CN=Gohub Test Instance"}
user=${2:-"CN=Gohub Test User"}
dir=$(mktemp -d)
add() { # subject store
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/$1" \
        -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
    x=System.Security.Cryptography.X509Certificates
    csharp -e "var s = new $x.X509Store(\"$2\", $x.StoreLocation.LocalMachine); s.Open($x.OpenFlags.ReadWrite); s.Add(new $x.X509Certificate2(\"$dir/cert.pem\")); s.Close();"
    echo "added '$1' to the machine store '$2'"
}
add "$instance" "LordaLia Gohub Instance Service"
add "$user" "LordaLia Gohub Service"
rm -rf "$dir"
