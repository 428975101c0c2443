// Stand-in for LordaLia.CryptoLib2's SignerInfo (a library of another product that can't be had):
// who signed, read from the signer's X.509 certificate. Subject attributes give the fields: CN the
// full name, SN with GN (as initials) the short name, O, OU, T (title), L, ST, STREET, E (email),
// telephoneNumber, serialNumber (the registration number, DrfoCode), organizationIdentifier
// (2.5.4.97, Edrpou_code); the first dNSName of subjectAltName gives Dns. SignTime is the signed
// signing-time attribute; no time-stamp server is used, so TimeStamp stays null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Mono.Security;

namespace LordaLia.CryptoLib2
{
    public class SignerInfo
    {
        /// <summary>Nothing known about the signer: every field is null.</summary>
        public SignerInfo()
        {
        }

        public string FullName { get; private set; }
        public string Name { get; private set; }
        public DateTime? TimeStamp { get; private set; }
        public DateTime? SignTime { get; private set; }
        public string Address { get; private set; }
        public string Department { get; private set; }
        public string Dns { get; private set; }
        public string DrfoCode { get; private set; }
        public string Edrpou_code { get; private set; }
        public string Email { get; private set; }
        public string Establishment { get; private set; }
        public string Issuer { get; private set; }
        public string IssuerSummary { get; private set; }
        public string Locality { get; private set; }
        public string Phone { get; private set; }
        public string Region { get; private set; }
        public string SerialNumber { get; private set; }
        public string StaffPost { get; private set; }
        public string Summary { get; private set; }

        internal static SignerInfo FromCertificate(X509Certificate2 certificate, DateTime? signTime)
        {
            Dictionary<string, string> subject = Attributes(certificate.SubjectName.RawData);
            Dictionary<string, string> issuer = Attributes(certificate.IssuerName.RawData);
            var info = new SignerInfo
            {
                FullName = Get(subject, "2.5.4.3"),
                Establishment = Get(subject, "2.5.4.10"),
                Department = Get(subject, "2.5.4.11"),
                StaffPost = Get(subject, "2.5.4.12"),
                Locality = Get(subject, "2.5.4.7"),
                Region = Get(subject, "2.5.4.8"),
                Address = Get(subject, "2.5.4.9"),
                Email = Get(subject, "1.2.840.113549.1.9.1"),
                Phone = Get(subject, "2.5.4.20"),
                DrfoCode = Get(subject, "2.5.4.5"),
                Edrpou_code = Get(subject, "2.5.4.97"),
                Dns = DnsName(certificate),
                Issuer = Get(issuer, "2.5.4.3") ?? certificate.Issuer,
                IssuerSummary = certificate.Issuer,
                SerialNumber = certificate.SerialNumber,
                SignTime = signTime,
            };
            info.Name = ShortName(Get(subject, "2.5.4.4"), Get(subject, "2.5.4.42")) ?? info.FullName;
            info.Summary = certificate.Subject;
            return info;
        }

        /// <summary>"Surname G.P." from the surname and the given names.</summary>
        static string ShortName(string surname, string givenNames)
        {
            if (surname == null)
                return null;
            if (givenNames == null)
                return surname;
            string initials = string.Concat(givenNames.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => n.Substring(0, 1) + "."));
            return surname + " " + initials;
        }

        static string Get(Dictionary<string, string> attributes, string oid)
        {
            string value;
            return attributes.TryGetValue(oid, out value) ? value : null;
        }

        /// <summary>The first value of each attribute type of a DER Name (SEQUENCE OF SET OF type/value).</summary>
        static Dictionary<string, string> Attributes(byte[] name)
        {
            var result = new Dictionary<string, string>();
            var sequence = new ASN1(name);
            for (int i = 0; i < sequence.Count; i++)
            {
                ASN1 set = sequence[i];
                for (int j = 0; j < set.Count; j++)
                {
                    string oid = ASN1Convert.ToOid(set[j][0]);
                    if (!result.ContainsKey(oid))
                        result.Add(oid, Text(set[j][1]));
                }
            }
            return result;
        }

        static string Text(ASN1 value)
        {
            switch (value.Tag)
            {
                case 0x0C: return Encoding.UTF8.GetString(value.Value);             // UTF8String
                case 0x1E: return Encoding.BigEndianUnicode.GetString(value.Value); // BMPString
                default: return Encoding.GetEncoding(28591).GetString(value.Value); // Printable, IA5, T61
            }
        }

        static string DnsName(X509Certificate2 certificate)
        {
            X509Extension altNames = certificate.Extensions["2.5.29.17"];
            if (altNames == null)
                return null;
            var names = new ASN1(altNames.RawData);
            for (int i = 0; i < names.Count; i++)
            {
                if (names[i].Tag == 0x82) // [2] dNSName
                    return Encoding.ASCII.GetString(names[i].Value);
            }
            return null;
        }

        public override string ToString()
        {
            return Summary;
        }
    }
}
