/*
 * Wraps an optional X509 certificate for display in a list control, where ValueMember gives the
 * full subject distinguished name and DisplayMember gives a "CN - host - O" summary. The static
 * helpers use regular expressions to pull parts out of any subject string, not only the wrapped
 * certificate's.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace LordaLia.Gohub.Service.Admin
{
	public class CertificatePresentor
	{
		/// <summary>
		/// Each pattern captures the trimmed text after its key, up to the next comma or the end of
		/// the string, so a value that contains a comma is cut at that comma.
		/// </summary>
		private static Regex HostPartsPattern = new Regex(@"DC\s*=\s*(.*?)\s*(?:,|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static Regex OrganizationPattern = new Regex(@"O\s*=\s*(.*?)\s*(?:,|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static Regex CommonNamePattern = new Regex(@"CN\s*=\s*(.*?)\s*(?:,|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		private X509Certificate2 _certificate;

		public CertificatePresentor()
			: this(null)
		{
		}
		public CertificatePresentor(X509Certificate2 certificate)
		{
			this._certificate = certificate;
		}

		public X509Certificate2 Certificate { get { return _certificate; } }
		public string ValueMember { get { return _certificate == null || _certificate.SubjectName == null ? null : _certificate.SubjectName.Name; } }
		public string DisplayMember { get { return ToString(); } }

		public override string ToString()
		{
			// An empty presenter shows as empty text, and a missing part leaves its slot empty, as
			// in " - h - o".
			return _certificate == null ? "" : ToString(_certificate.SubjectName.Name);
		}

		public static string ToString(string subjectName)
		{
			string str = String.Format("{0} - {1} - {2}", GetCommonNamePart(subjectName), GetHostPart(subjectName), GetOrganizationPart(subjectName));
			return str;
		}

		public static string GetHostPart(string subjectName)
		{
			string str = "";
			// DC values are prepended in turn, so "DC=a, DC=b" builds "a." then "b.a.", and the
			// trim gives "b.a". With no DC component the result is empty.
			for (Match m = HostPartsPattern.Match(subjectName); m.Success; m = m.NextMatch())
				str = m.Groups[1].Value + '.' + str;
			return str.TrimEnd('.');
		}
		public static string GetOrganizationPart(string subjectName)
		{
			Match m = OrganizationPattern.Match(subjectName);
			return !m.Success ? "" : m.Groups[1].Value;
		}
		public static string GetCommonNamePart(string subjectName)
		{
			Match m = CommonNamePattern.Match(subjectName);
			return !m.Success ? "" : m.Groups[1].Value;
		}
	}
}
