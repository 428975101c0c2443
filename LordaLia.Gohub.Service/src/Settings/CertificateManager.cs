/*
 * Imports certificates from a password-protected file into local-machine stores, checking them
 * first against allowed issuer names from settings and, for instance certificates, against a
 * product key held in a custom extension. It can later list, find or remove those certificates.
 * ImportCertificate validates the whole collection before opening any store. It then sends
 * certificates that have a private key to the user or instance store and the rest to the machine
 * Root store. Every store is opened through OpenStorage or X509StoreHolder, and closing it depends
 * on disposing the holder. CheckCerOidExtensions is shared by import and EnumerateCertificates, so
 * both apply the same extension rule.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Collections.Specialized;
using System.IO;
using AEDO.Logging;
using System.Security.Cryptography;

namespace LordaLia.Gohub.Service.Settings
{
	public class CertificateManager
	{
		#region Exception
		/// <summary>
		/// Nested type that hides System.Exception inside CertificateManager, so an unqualified
		/// Exception in this class, as thrown by OpenStorage, means this type; that is why the
		/// inner-exception constructor spells out System.Exception.
		/// </summary>
		public class Exception : ApplicationException
		{
			public Exception() { }
			public Exception(string message) : base(message) { }
			public Exception(string message, System.Exception inner) : base(message, inner) { }
		}

		/// <summary>
		/// Derives from the nested Exception, so a catch of CertificateManager.Exception also
		/// catches this type.
		/// </summary>
		public class CertificateStorageException : CertificateManager.Exception
		{
			public CertificateStorageException() { }
			public CertificateStorageException(string message) : base(message) { }
			public CertificateStorageException(string message, System.Exception inner): base(message, inner) { }
		}
		#endregion

		#region ImportCertificate
        /// <summary>
        /// Names of the custom LocalMachine stores; EnumerateCertificates, InstanceCertificate,
        /// RemoveInstanceCertificate and OpenStorage all open stores by these names, so renaming
        /// one hides certificates already stored under the old name.
        /// </summary>
        public const string UserCertificateStorageName = "LordaLia Gohub Service";
        public const string InstanceCertificateStorageName = "LordaLia Gohub Instance Service";
        /// <summary>
        /// One SHA1 instance shared by every MakePasswordHash call.
        /// </summary>
        private static SHA1 _hasher = SHA1.Create();

        const string _OID = "2.7.186.13";                                           // string OID for LordaLia
        const int _SequenceTag = 0x30;                                              // must be a first symbol in extension::RawData
        const int _SequenceHeaderSize = 4;                                          // 0x30 "len"(2 bytes) 12(1 byte)
        /// <summary>
        /// ASN.1 tag number of UTF8String; CheckCerOidExtensions looks for it right after the
        /// sequence header or as the first byte of the raw data.
        /// </summary>
        const int _UTF8StringTag = 12;
        const int _StringHeaderSize = 2;                                            // 12 "len"(1 byte)

        /// <summary>
        /// Returns the last certificate in the file that has a private key, or null when none has
        /// one. PersistKeySet with MachineKeySet keeps imported private keys in the machine key
        /// store after this process ends. A wrong password or unreadable file throws from Import
        /// before any check or store write.
        /// </summary>
        public static X509Certificate2 ImportCertificate(string fileName, string password, bool isUserCert)
        {
            X509Certificate2 certificate = null;

            X509Certificate2Collection collection = new X509Certificate2Collection();
            collection.Import(fileName, password, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.MachineKeySet);
            
            string payload = null;
            // The issuer list is chosen by isUserCert; if that list is empty the loop is skipped,
            // so neither the issuer check nor the extension check runs.
            StringCollection certificatesIssuersSettings = (isUserCert ? Properties.Settings.Default.UserCertificatesIssuerName : Properties.Settings.Default.InstanceCertificatesIssuerName);
            if (certificatesIssuersSettings.Count > 0)
            {
                foreach (X509Certificate2 certItem in collection)
                {
                    // A certificate with a private key is matched by its Issuer and any other by
                    // its own Subject; StringCollection.IndexOf compares exactly and
                    // case-sensitively.
                    payload = (certItem.HasPrivateKey ? certItem.Issuer : certItem.Subject);
                    if (certificatesIssuersSettings.IndexOf(payload) < 0)
                    {
                        // Builds the allowed names for the error text, each in brackets, joined by
                        // a comma and a newline: names A and B give [A], then a newline, then [B].
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < certificatesIssuersSettings.Count; i++)
                        {
                            sb.AppendFormat("[{0}]", certificatesIssuersSettings[i]);
                            if (i < certificatesIssuersSettings.Count - 1)
                            {
                                sb.Append(",\n");
                            }
                        }

                        throw new InvalidDataException(String.Format("Не вірний сертифікат {0}. Необхідно сертифікат постачальника : \n{1}", (isUserCert ? "користувача":"екземпляра") , sb.ToString()));
                    }

                    // Only instance certificates get the product-key check, and a certificate with
                    // no extensions skips it.
                    if (!isUserCert && certItem.Extensions.Count > 0)
                    {
                        // An empty result means the extension is absent or its key equals SMS
                        // ignoring case; only a non-empty text rejects the file.
                        string extensionError = CheckCerOidExtensions(certItem.Extensions, _OID, "SMS");

                        if (!String.IsNullOrEmpty(extensionError))
                        {
                            Log.Information("Failed to import certificate: {0}", extensionError);
                            throw new InvalidDataException("Сертифікат іншого продукту");
                        }
                    }
                }
            }
            // Stores open only after every certificate has passed, so a rejected file changes no
            // store; if the second open fails, the first is still closed by its using, and
            // OpenStorage surfaces the failure as CertificateManager.Exception.
            using (X509StoreHolder hCARoot = OpenStorage(OpenFlags.ReadWrite, true, false))
            using (X509StoreHolder hRoot = OpenStorage(OpenFlags.ReadWrite, false, isUserCert))
            {
                foreach (X509Certificate2 item in collection)
                {
                    // Keyed certificates go to the user or instance store chosen by isUserCert,
                    // everything else to the LocalMachine Root store.
                    if (item.HasPrivateKey)
                    {
                        hRoot.Store.Add(item);
                        // Overwritten for each keyed certificate, so with several the last one is
                        // returned.
                        certificate = item;
                    }
                    else
                    {
                        hCARoot.Store.Add(item);
                    }
                }
            }
            return certificate;
        }

        /// <summary>
        /// Finds the first extension whose OID equals OID and compares its text with appKey
        /// ignoring case, returning an error message or an empty string; with no matching extension
        /// it returns empty, so a certificate lacking it passes. RawData layouts are tried in
        /// order: a sequence wrapping a UTF8String, a bare UTF8String, then the whole buffer as
        /// UTF-8 text, and every branch ends the loop.
        /// </summary>
        private static string CheckCerOidExtensions(X509ExtensionCollection extensions, string OID, string appKey)
        {
            string result = "";
            foreach (X509Extension ext in extensions)
            {
                if (ext.Oid != null && ext.Oid.Value == OID)
                {
                    if (ext.RawData == null)
                    {
                        result = "Certificate missing OID RawData!\r\n";
                        break;
                    }

                    // Sequence layout: byte 0 is 0x30 and byte 2 the UTF8String tag, byte 3 holds
                    // the string length, and the text starts at offset 4. For 30 05 0C 03 53 4D 53
                    // the length is 3 and the text read is SMS, which matches.
                    if (ext.RawData.Length > _SequenceHeaderSize && ext.RawData[0] == _SequenceTag && ext.RawData[2] == _UTF8StringTag)
                    {
                        if (Encoding.UTF8.GetString(ext.RawData, _SequenceHeaderSize, ext.RawData[3]).ToUpperInvariant() != appKey.ToUpperInvariant())
                        {
                            result = "SequenceTag. Wrong certificate product key!\r\n";
                        }
                        break;
                    }

                    // Bare-string layout: byte 1 holds the length and the text starts at offset 2,
                    // so 0C 03 53 4D 53 also yields SMS.
                    if (ext.RawData.Length > _StringHeaderSize && ext.RawData[0] == _UTF8StringTag)
                    {
                        if (Encoding.UTF8.GetString(ext.RawData, _StringHeaderSize, ext.RawData[1]).ToUpperInvariant() != appKey.ToUpperInvariant())
                        {
                            result = "UTF8StringTag. Wrong certificate product key!\r\n";
                        }
                        break;
                    }

                    // Fallback when neither tag layout matches: all of RawData is decoded as UTF-8
                    // and compared whole.
                    if (Encoding.UTF8.GetString(ext.RawData, 0, ext.RawData.Length).ToUpperInvariant() != appKey.ToUpperInvariant())
                    {
                        result = "TextTag. Wrong certificate product key!\r\n";
                    }
                    break;
                }
            }
            return result;
        }
        
		#endregion

		#region RemoveInstanceCertificate
		/// <summary>
		/// Removes every certificate from the LocalMachine instance store and returns true if at
		/// least one was removed, false for an empty store; the Root and user stores are untouched.
		/// </summary>
		public static bool RemoveInstanceCertificate()
		{
            bool hasRemoved = false;
            using (X509StoreHolder h = new X509StoreHolder(new X509Store(CertificateManager.InstanceCertificateStorageName, StoreLocation.LocalMachine), OpenFlags.ReadWrite))
            {
                foreach (X509Certificate2 item in h.Store.Certificates)
                {
                    h.Store.Remove(item);
                    hasRemoved = true;
                }
            }
            return hasRemoved;
		}
		#endregion

		#region GetUserCertificate
		/// <summary>
		/// Lazily yields each self-issued certificate, one whose Issuer equals its Subject, in
		/// collection order.
		/// </summary>
		static IEnumerable<X509Certificate2> TryFindCACertificate(X509Certificate2Collection collection)
		{
			foreach (X509Certificate2 item in collection)
			{
				if (item.Issuer == item.Subject)
				{
					yield return item;
				}
			}
		}

        /// <summary>
        /// For each self-issued certificate in turn, returns the first certificate that is not
        /// self-issued and whose Issuer equals that one's Issuer, which is also its Subject; with
        /// no such pair, certificate is null and the result false.
        /// </summary>
        static bool TryFindUserCertificate(X509Certificate2Collection collection, out X509Certificate2 certificate)
        {
			foreach (X509Certificate2 ca in TryFindCACertificate(collection))
			{
				foreach (X509Certificate2 item in collection)
				{
					if (item.Issuer != item.Subject && item.Issuer == ca.Issuer)
					{
						certificate = item;
						return true;
					}
				}
			}
            certificate = null;
            return false;
        }

		/// <summary>
		/// Exact, case-sensitive match on the full Subject string; returning inside the loop
		/// disposes the iterator, which closes the store that EnumerateCertificates opened.
		/// </summary>
		public static X509Certificate2 FindCertificateBySubject(string subject, bool isUserCert)
		{
			foreach (var item in EnumerateCertificates(isUserCert))
			{
				if (item.Subject == subject)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Iterator: the store opens only when enumeration starts and closes when enumeration ends
		/// or the enumerator is disposed, so an abandoned enumerator that is never disposed keeps
		/// it open. For the instance store, certificates whose product-key extension fails
		/// CheckCerOidExtensions are skipped, while certificates without the extension are still
		/// returned.
		/// </summary>
		public static IEnumerable<X509Certificate2> EnumerateCertificates(bool isUserCert)
		{
			using (X509StoreHolder h = new X509StoreHolder(new X509Store(isUserCert ? UserCertificateStorageName : InstanceCertificateStorageName, StoreLocation.LocalMachine), OpenFlags.ReadOnly))
			{
				foreach (X509Certificate2 item in h.Store.Certificates)
				{
					if (!isUserCert)
					{
						string payload = CheckCerOidExtensions(item.Extensions, _OID, "SMS");

						if (!String.IsNullOrEmpty(payload))
							continue;
					}
					yield return item;
				}
			}
		}

		/// <summary>
		/// Returns the first certificate in the instance store's enumeration order, or null for an
		/// empty store; unlike EnumerateCertificates, it applies no product-key filter.
		/// </summary>
		public static X509Certificate2 InstanceCertificate()
		{
			using (X509StoreHolder h = new X509StoreHolder(new X509Store(CertificateManager.InstanceCertificateStorageName, StoreLocation.LocalMachine), OpenFlags.ReadOnly))
			{
				foreach (X509Certificate2 item in h.Store.Certificates)
				{
					return item;
				}
			}
			return null;
		}
		#endregion

		#region MakePasswordHash
        /// <summary>
        /// Returns null for null or empty input, otherwise the Base64 text of the SHA1 digest of
        /// the UTF-8 bytes: the 20 digest bytes always give 28 characters ending in one '=' pad.
        /// </summary>
        public static string MakePasswordHash(string password)
        {
            if (String.IsNullOrEmpty(password))
            {
                return null;
            }

            byte[] data = Encoding.UTF8.GetBytes(password);
            byte[] hash = _hasher.ComputeHash(data);
            string result = Convert.ToBase64String(hash);
            return result;
        }
		#endregion

		#region OpenStorage
		/// <summary>
		/// Opens the LocalMachine Root store when isRootStore is true, otherwise the user or
		/// instance store chosen by isUserStore. A CryptographicException from opening is rethrown
		/// as CertificateManager.Exception naming which store failed.
		/// </summary>
		static X509StoreHolder OpenStorage(OpenFlags openFlags, bool isRootStore, bool isUserStore)
		{
			try
			{
				X509Store store = isRootStore ?
					  new X509Store(StoreName.Root, StoreLocation.LocalMachine)
					: new X509Store(isUserStore ? UserCertificateStorageName : InstanceCertificateStorageName, StoreLocation.LocalMachine);

				return new X509StoreHolder(store, openFlags);
			}
			catch (CryptographicException ex)
			{
				throw new Exception(string.Format("{0} certificate storage could not be opened",
					(isRootStore ? "Root" : isUserStore ? "User": "Instance")), ex);
			}
		}
		#endregion
	}

	/// <summary>
	/// Opens the given store on construction and closes it on Dispose, so a using block bounds how
	/// long the store stays open.
	/// </summary>
	class X509StoreHolder : IDisposable
	{
		X509Store _store;

		public X509StoreHolder(X509Store store, OpenFlags openFlags)
		{
			_store = store;
			_store.Open(openFlags);
		}

		public X509Store Store { get { return _store; } }

		public void Dispose()
		{
			// Any error from Close is swallowed, so Dispose does not throw, even on a second call;
			// afterwards Store returns null.
			try { _store.Close(); }
			catch { }
			_store = null;
		}
	}
}
