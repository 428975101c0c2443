// Stand-in for LordaLia.CryptoLib2's CryptoSystem (a library of another product that can't be had):
// it opens crypto sessions and lists the key media. Keys are PKCS#12 (PFX) files; the media list is
// the one medium "File System" whose devices are the key folders mounted in the registry at
// HKCU\Software\Institute of Informational Technologies\Key Medias\File System\Folders (one subkey
// per folder, its value "Path" naming the folder), where the client's FileKeyManager mounts them.
// A device's key is the file Key-6.dat in its folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace LordaLia.CryptoLib2
{
    public enum CertificateValidationMode
    {
        /// <summary>Verify checks the signature and the signer's whole certificate chain.</summary>
        Default,
        /// <summary>Verify checks the signature and the validity time of the signer's certificate only.</summary>
        EndCertOnly,
    }

    /// <summary>The proxy the CA server is reached through; unused here, as this stand-in's CA is local.</summary>
    public class ProxyServerParameters
    {
        public ProxyServerParameters(string host, int port, string user, string password)
        {
            Host = host;
            Port = port;
            User = user;
            Password = password;
        }

        public string Host { get; private set; }
        public int Port { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
    }

    /// <summary>A kind of key medium and its devices.</summary>
    public class CryptoMedia
    {
        public int typeIndex;
        public string typeName;
        public List<CryptoDevice> devices = new List<CryptoDevice>();
    }

    /// <summary>One device of a medium: here a mounted key folder, named by its path.</summary>
    public class CryptoDevice
    {
        public int deviceIndex;
        public string deviceName;
    }

    public class CryptoSystem : IDisposable
    {
        internal const string FoldersKey = @"Software\Institute of Informational Technologies\Key Medias\File System\Folders";
        internal const string KeyFileName = "Key-6.dat";

        /// <summary>
        /// A session against the CA server serverName. certificatesDir holds the CA's own key and
        /// certificate when the session answers certificate requests (see CryptoSession.AcceptRequest).
        /// </summary>
        public CryptoSession CreateServer(string serverName, string certificatesDir, CertificateValidationMode mode)
        {
            return new CryptoSession(serverName, certificatesDir, mode);
        }

        public CryptoSession CreateServer(string serverName, string certificatesDir, ProxyServerParameters proxy, CertificateValidationMode mode)
        {
            return new CryptoSession(serverName, certificatesDir, mode);
        }

        /// <summary>Media type 0 is "File System"; its devices are the mounted key folders in name order.</summary>
        public List<CryptoMedia> GetCryptoDevices()
        {
            var media = new CryptoMedia { typeIndex = 0, typeName = "File System" };
            int index = 0;
            foreach (string folder in MountedFolders())
            {
                media.devices.Add(new CryptoDevice { deviceIndex = index++, deviceName = folder });
            }
            return new List<CryptoMedia> { media };
        }

        /// <summary>The key file of device deviceIndex of medium typeIndex.</summary>
        internal static string KeyFile(int typeIndex, int deviceIndex)
        {
            List<string> folders = MountedFolders();
            if (typeIndex != 0 || deviceIndex < 0 || deviceIndex >= folders.Count)
            {
                throw new CryptoLib2Exception(CryptoLib2Exception.KeyNotFound,
                    string.Format("No key device {0} on medium {1}", deviceIndex, typeIndex));
            }
            return Path.Combine(folders[deviceIndex], KeyFileName);
        }

        static List<string> MountedFolders()
        {
            var result = new List<string>();
            using (RegistryKey folders = Registry.CurrentUser.OpenSubKey(FoldersKey))
            {
                if (folders == null)
                    return result;
                foreach (string name in folders.GetSubKeyNames().OrderBy(n => n, StringComparer.Ordinal))
                {
                    using (RegistryKey folder = folders.OpenSubKey(name))
                    {
                        object path = folder == null ? null : folder.GetValue("Path");
                        if (path != null)
                            result.Add(path.ToString());
                    }
                }
            }
            return result;
        }

        public void Dispose()
        {
        }
    }
}
