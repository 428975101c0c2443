/*
 * Exposes file key mounting as static calls. Each method forwards its arguments to FileKeyManager
 * and turns a core ClientException into a GohubException, leaving results and any other exception
 * unchanged. No state is kept here, and mounted keys are tracked by FileKeyManager.
 */
using LordaLia.Gohub.Client.Core;

namespace LordaLia.Gohub.Client
{
    public class GohubClient
    {
        public static string[] GetMountedKeys()
        {
            try
            {
                return FileKeyManager.GetMountedKeys();
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public static string GetMountedKeyDir(string keyId)
        {
            try
            {
                // Returns whatever path FileKeyManager reports for keyId, without changing it.
                return FileKeyManager.GetMountedKeyPath(keyId);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public static void MountFileKey(string keyId, string keyFileDir)
        {
            try
            {
                FileKeyManager.MountFileKey(keyId, keyFileDir);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        public static void UnmountFileKey(string keyId)
        {
            try
            {
                FileKeyManager.UnmountFileKey(keyId);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
    }
}
