/*
 * Tracks file-based key media in the current user's registry. Each key id gets a subkey under
 * PathInHKCU named RegistryEntryPrefix plus the id, and that subkey stores the folder holding the
 * key file. MountFileKey writes the subkey, GetMountedKeys recovers ids by stripping the prefix
 * from subkey names, GetMountedKeyPath reads the stored Path, and UnmountFileKey deletes the
 * subkey tree. Each method passes a ClientException through unchanged and wraps any other
 * exception in a ClientException with its own error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace LordaLia.Gohub.Client.Core
{
    public class FileKeyManager
    {
        public const string KeyFileName = "Key-6.dat";

        public const string RegistryEntryPrefix = "LordaLia.Gohub.Client.";
        public const string PathInHKCU = @"Software\Institute of Informational Technologies\Key Medias\File System\Folders";

        public static string GetRegistryEntryPath(string keyId)
        {
            // The id is appended as given. For example, "abc" yields the Folders path followed by
            // \LordaLia.Gohub.Client.abc.
            return PathInHKCU + '\\' + RegistryEntryPrefix + keyId;
        }

        public static string[] GetMountedKeys()
        {
            try
            {
                List<string> result = new List<string>();

                // Matches the whole subkey name, ignoring case, and group 1 captures everything
                // after the prefix. For example, "lordalia.gohub.client.abc" yields "abc", and
                // subkeys without the prefix are skipped.
                Regex regexId = new Regex('^' + Regex.Escape(RegistryEntryPrefix) + @"(.*)$",
                    RegexOptions.IgnoreCase);

                // CreateSubKey makes sure the Folders key exists, so a fresh profile returns an
                // empty array instead of failing. It also means that listing can create that key.
                using (RegistryKey rkFolders = Registry.CurrentUser.CreateSubKey(PathInHKCU))
                {
                    foreach (string keySubkeyName in rkFolders.GetSubKeyNames())
                    {
                        Match m = regexId.Match(keySubkeyName);
                        if (m.Success)
                        {
                            result.Add(m.Groups[1].Value);
                        }
                    }
                }

                return result.ToArray();
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_enumerating_of_file_keys_failed,
                    ex);
            }
        }

        public static string GetMountedKeyPath(string keyId)
        {
            try
            {
                string keyPath = GetRegistryEntryPath(keyId);
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(keyPath))
                {
                    // If the subkey or its Path value is missing, the resulting
                    // NullReferenceException is caught below and reported as
                    // gohub_mounted_file_key_inaccessible.
                    return rk.GetValue("Path").ToString();
                }
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_mounted_file_key_inaccessible,
                    string.Format("keyId={0}", keyId), ex);
            }
        }

        public static void MountFileKey(string keyId, string keyFileDir)
        {
            try
            {
                string keyPath = GetRegistryEntryPath(keyId);

                // Creates the subkey or reopens an existing one, so mounting the same id twice
                // overwrites OrderNumber and Path instead of failing.
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(keyPath))
                {
                    rk.SetValue("OrderNumber", 0, RegistryValueKind.DWord);
                    rk.SetValue("Path", keyFileDir, RegistryValueKind.String);
                }
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_mount_of_file_key_failed,
                    string.Format("keyId={0} keyFileDir={1}", keyId, keyFileDir), ex);
            }
        }

        public static void UnmountFileKey(string keyId)
        {
            try
            {
                string keyPath = GetRegistryEntryPath(keyId);

                try
                {
                    // Deleting a subkey that does not exist raises ArgumentException, and
                    // swallowing it makes unmounting an unknown id a no-op.
                    Registry.CurrentUser.DeleteSubKeyTree(keyPath);
                }
                catch (ArgumentException)
                {
                }
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_unmount_of_file_key_failed,
                    string.Format("keyId={0}", keyId), ex);
            }
        }
    }
}
