/*
 * Wraps a crypto library for choosing keys, signing and checking signatures, behind one
 * process-wide SignerManager reached through Instance. Create disposes any previous manager and
 * builds a new one, whose constructor opens a server crypto session over the certificate
 * directory; GetKeysList reopens that session if it has been cleared. Before SignerInfo() or
 * SignData, either an OpenPrivateKey overload or OpenPrivateKeyToken must succeed. VerifySignature
 * and VerifyData need only the crypto session. A static flag alternates on each open attempt, so
 * that certain library error codes lead to one certificate cleanup and one retry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LordaLia.CryptoLib2;

namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Plain copy of one library device's index and name, taken once at construction; later changes
    /// to the library object are not reflected.
    /// </summary>
    public class CryptoDevices
    {
        public CryptoDevices(LordaLia.CryptoLib2.CryptoDevice item)
        {
            this.index = item.deviceIndex;
            this.name = item.deviceName;
        }

        public int index { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Plain copy of one media type with its devices. The devices are copied from item.devices with
    /// null entries skipped, and the list stays empty when that source is null or empty.
    /// </summary>
    public class CryptoMedias
    {
        public CryptoMedias(LordaLia.CryptoLib2.CryptoMedia item)
        {
            this.Index = item.typeIndex;
            this.Name = item.typeName;
            if ((item.devices != null) && (item.devices.Count > 0))
            {
                foreach (LordaLia.CryptoLib2.CryptoDevice device in item.devices)
                {
                    if (device != null)
                    {
                        Devices.Add(new CryptoDevices(device));
                    }
                }
            }
        }

        public int Index { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The field initializer runs before the constructor body, so the Add calls in the
        /// constructor always have a list to fill.
        /// </summary>
        public List<CryptoDevices> Devices = new List<CryptoDevices>();
    }


    /// <summary>
    /// Описує керуючий засіб для обчислення підпису документу.
    /// </summary>
    public class SignerManager : IDisposable
    {
        /// <summary>
        /// Backing field for Instance. Only Create replaces it, and Create disposes the old value
        /// first.
        /// </summary>
        private static SignerManager _Instance;

        /// <summary>
        /// Пароль особистого ключа КЕП.
        /// </summary>
        string pass;
        /// <summary>
        /// Інкапсулює функції роботи з криптографічними сеансами.
        /// </summary>
        LordaLia.CryptoLib2.CryptoSession _cryptoSession;

        /// <summary>
        /// Охоплює функції роботи з підписом для клієнта.
        /// </summary>
        LordaLia.CryptoLib2.CryptoClient _cryptoClient;

        /// <summary>
        /// Інкапсулює функції роботи з підписом для клієнта.
        /// </summary>
        LordaLia.CryptoLib2.SignerSession _signerSession;

        /// <summary>
        /// Охоплює функції роботи з підписом для сервера.
        /// </summary>
        LordaLia.CryptoLib2.Signer _signer;

        /// <summary>
        /// Об'єкт цифрового підпису.
        /// </summary>
        LordaLia.CryptoLib2.Signer _signerToken;


        /// <summary>
        /// Отримує єдиний екземпляр класу <see cref="SignerManager" />, що використовується програмною бібліотекою Gohub.Client.Core.
        /// </summary>
        public static SignerManager Instance
        {
            // Returns null until Create has run at least once.
            get { return _Instance; }
        }

        /// <summary>
        /// Створює екземпляр класу <see cref="SignerManager" />, що буде описувати конкретний засіб формування КЕП користувача і використовуватися далі Gohub.Client.Core в ході роботи.
        /// </summary>
        /// <param name="translator">Описує інтерфейс для клієнтського транспортного з'єднання з сервером.</param>
        public static void Create(LordaLia.CryptoLib2.ITransport translator)
        {
            // The using block clears the field first and then disposes the old manager, so
            // Instance reads as null while the old sessions are torn down. If that Dispose throws,
            // no new manager is created and Instance stays null.
            if (_Instance != null)
            {
                using (_Instance)
                {
                    _Instance = null;
                }
            }
            _Instance = new SignerManager(translator);
            
        }

        /// <summary>
        /// Created by a field initializer, which runs before the constructor body, so the
        /// constructor can call CreateServer on it.
        /// </summary>
        private LordaLia.CryptoLib2.CryptoSystem _cryptoSystem = new CryptoSystem();

        /// <summary>
        /// Opens the server crypto session against Client.CerificateDir with end-certificate-only
        /// validation. The same guarded call in GetKeysList reopens the session after Dispose has
        /// cleared it.
        /// </summary>
        private SignerManager(LordaLia.CryptoLib2.ITransport translator)
        {
            lock (lockThis)
            {
                if (_cryptoSession == null)
                {
                    _cryptoSession = _cryptoSystem.CreateServer("csk.signing.example", Client.CerificateDir, LordaLia.CryptoLib2.CertificateValidationMode.EndCertOnly);
                }
            }
        }

        /// <summary>
        /// Guards session creation, logon and signing. ClosePrivateKey, VerifyData and
        /// VerifySignature do not take it.
        /// </summary>
        private object lockThis = new object();

        /// <summary>
        /// Returns a fresh list on each call. The library's media list is read inside the lock, and
        /// each entry is wrapped in a CryptoMedias, whose constructor copies its devices.
        /// </summary>
        public List<CryptoMedias> GetKeysList()
        {
            List<LordaLia.CryptoLib2.CryptoMedia> cryptoDevices;
            List<CryptoMedias> cryptoMedias;
            lock (lockThis)
            {
                if (_cryptoSession == null)
                {
                    _cryptoSession = _cryptoSystem.CreateServer("csk.signing.example", Client.CerificateDir, LordaLia.CryptoLib2.CertificateValidationMode.EndCertOnly);
                }

                cryptoDevices = _cryptoSystem.GetCryptoDevices();
                cryptoMedias = new List<CryptoMedias>();

                foreach (CryptoMedia item in cryptoDevices)
                {
                    cryptoMedias.Add(new CryptoMedias(item));
                }
            }

            return cryptoMedias;
        }

        public void OpenPrivateKeyToken(string password, int key_type_index, int key_device_index)
        {
            try
            {
                // The static flag flips on every call. From false it becomes true, so a matching
                // library error on this call deletes old certificates and tries once more. The
                // retry calls InitSignerToken directly, so the flag stays true afterwards; the
                // next call then flips it to false and throws on such an error instead of
                // retrying.
                firstSignSession = !firstSignSession;
                InitSignerToken(password, key_type_index, key_device_index);
            }
            catch (CryptoLib2Exception cryptoEx)
            {
                if (cryptoEx != null)
                {
                    // Only these four error codes lead to the cleanup-and-retry path. Any other
                    // library error is wrapped as gohub_private_key_could_not_be_opened.
                    if ((cryptoEx.ErrCode == 16) || (cryptoEx.ErrCode == 8) || (cryptoEx.ErrCode == 12) || (cryptoEx.ErrCode == 7))
                    {
                        if (firstSignSession)
                        {
                            DelOldCertificates(Client.CerificateDir);
                            // An exception from this retry is raised inside the catch block, so it
                            // leaves the method without passing through the catch below.
                            InitSignerToken(password, key_type_index, key_device_index);
                        }
                        else
                        {
                            throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, cryptoEx);
                        }
                    }
                    else
                    {
                        throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, cryptoEx);
                    }
                }
                else
                {
                    throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, cryptoEx);
                }
            }
            catch (Exception ex)
            {
                // Failures that are not library exceptions, such as a crypto session cleared by
                // Dispose, are wrapped with the same code.
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, ex);
            }
        }

        /// <summary>
        /// Closes any open signer session before logging on. The password and the new session are
        /// stored only after Logon succeeds, so a failed logon leaves no session open.
        /// </summary>
        private void InitSignerToken(string password, int key_type_index, int key_device_index)
        {
            lock (lockThis)
            {
                // Інакше "the system cannot open the device specified"
                if (_signerSession != null)
                {
                    ClosePrivateKey();
                }
                LordaLia.CryptoLib2.SignerSession cryptoSessionNew = _cryptoSession.Logon(password, key_type_index, key_device_index);
                this.pass = password;
                _signerSession = cryptoSessionNew;
            }
        }

		/// <summary>
		/// Верифікує послідовність байт на відповідність заданому підпису.
		/// </summary>
		/// <param name="data">Послідовність байт для перевірки на підпис.</param>
		/// <param name="signature">Підпис.</param>
		/// <returns>Інформація про підписанта.</returns>
		public SignerInfo VerifyData(byte[] data, byte[] signature)
		{
			// Unlike VerifySignature, this method lets library failures reach the caller
			// unwrapped.
			LordaLia.CryptoLib2.SignerInfo person = _cryptoSession.Verify(data, signature);
			return new SignerInfo(person);
		}

        /// <summary>
        /// Same check as above, but the caller's status and error text are stored on the result
        /// unchanged.
        /// </summary>
        public SignerInfo VerifyData(byte[] data, byte[] signature, UzRwcDocStatus status, string error)
        {
            LordaLia.CryptoLib2.SignerInfo person = _cryptoSession.Verify(data, signature);
            return new SignerInfo(person, status, error);
        }

        /// <summary>
        /// Завантажує особистий ключ. Ініціалізує внутрішні об'єкти.
        /// </summary>
        /// <param name="password">Пароль.</param>
        public void OpenPrivateKey(string password)
        {
            try
            {
                // Flips the shared flag as in OpenPrivateKeyToken, but here the retry calls this
                // method again, which flips it back. Example: the flag is false, this call sets it
                // true, and Logon fails with code 8. Certificates are deleted, and the recursive
                // call sets the flag to false and retries. If that also fails with a matching
                // code, the false flag makes it throw rather than recurse again.
                firstSignSession = !firstSignSession;
                // A null path and null bytes select the default Logon(password) overload in
                // InitSigner.
                InitSigner(password, null, null);
            }
            catch (CryptoLib2Exception cryptoEx)
            {
                if (cryptoEx != null)
                {
                    if ((cryptoEx.ErrCode == 16) || (cryptoEx.ErrCode == 8) || (cryptoEx.ErrCode == 12) || (cryptoEx.ErrCode == 7))
                    {
                        if (firstSignSession)
                        {
                            DelOldCertificates(Client.CerificateDir);
                            // Any ClientException from the nested call passes out of this catch
                            // block as it is.
                            this.OpenPrivateKey(password);
                        }
                        else
                        {
                            throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, cryptoEx);
                        }
                    }
                    else
                    {
                        throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, cryptoEx);
                    }
                }
                else
                {
                    throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, cryptoEx);
                }
            }
            catch (Exception ex)
            {
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, ex);
            }
        }

        /// <summary>
        /// Завантажує особистий ключ з файлу *.ZS2. Ініціалізує внутрішні об'єкти.
        /// </summary>
        /// <param name="password">Пароль.</param>
        /// <param name="keyFileName">Файл із особистим ключем.</param>
        public void OpenPrivateKey(string password, string keyFileName)
        {
            try
            {
                firstSignSession = !firstSignSession;
                // Only keyFileName is passed, so InitSigner takes the path overload.
                InitSigner(password, keyFileName, null);
            }
            catch (CryptoLib2Exception cryptoEx)
            {
                if (cryptoEx != null)
                {
                    if ((cryptoEx.ErrCode == 16) || (cryptoEx.ErrCode == 8) || (cryptoEx.ErrCode == 12) || (cryptoEx.ErrCode == 7))
                    {
                        if (firstSignSession)
                        {
                            DelOldCertificates(Client.CerificateDir);
                            this.OpenPrivateKey(password, keyFileName);
                        }
                        else
                        {
                            // Failures of this overload use
                            // gohub_private_key_path_could_not_be_opened instead of the generic
                            // code.
                            throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_path_could_not_be_opened, cryptoEx);
                        }
                    }
                    else
                    {
                        throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_path_could_not_be_opened, cryptoEx);
                    }
                }
                else
                {
                    throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_path_could_not_be_opened, cryptoEx);
                }
            }
            catch (Exception ex)
            {
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_path_could_not_be_opened, ex);
            }
        }

        /// <summary>
        /// Завантажує особистий ключ з масиву байт. Ініціалізує внутрішні об'єкти.
        /// </summary>
        /// <param name="password">Пароль.</param>
        /// <param name="keyBinary">Масив особистого ключа.</param>
        public void OpenPrivateKey(string password, byte[] keyBinary)
        {
            try
            {
                firstSignSession = !firstSignSession;
                // The key bytes are passed with a null path; InitSigner would prefer a path if
                // both were given.
                InitSigner(password, null, keyBinary);
            }
            catch (CryptoLib2Exception cryptoEx)
            {
                if (cryptoEx != null)
                {
                    if ((cryptoEx.ErrCode == 16) || (cryptoEx.ErrCode == 8) || (cryptoEx.ErrCode == 12) || (cryptoEx.ErrCode == 7))
                    {
                        if (firstSignSession)
                        {
                            DelOldCertificates(Client.CerificateDir);
                            this.OpenPrivateKey(password, keyBinary);
                        }
                        else
                        {
                            // Failures of this overload use
                            // gohub_private_key_bytes_could_not_be_opened.
                            throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_bytes_could_not_be_opened, cryptoEx);
                        }
                    }
                    else
                    {
                        throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_bytes_could_not_be_opened, cryptoEx);
                    }
                }
                else
                {
                    throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_bytes_could_not_be_opened, cryptoEx);
                }
            }
            catch (Exception ex)
            {
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_bytes_could_not_be_opened, ex);
            }
        }

        /// <summary>
        /// Chooses the Logon overload by which key source is non-null. With neither, it calls
        /// Logon(password); a path wins over bytes; bytes alone give Logon(keyBinary, password).
        /// </summary>
        private void InitSigner(string password, string keyPath, byte[] keyBinary)
        {
            lock (lockThis)
            {
                // Інакше "the system cannot open the device specified"
                if (_signerSession != null)
                {
                    ClosePrivateKey();
                }
                LordaLia.CryptoLib2.SignerSession cryptoSessionNew;
                if ((keyPath == null) && (keyBinary == null))
                {
                    cryptoSessionNew = _cryptoSession.Logon(password);
                }
                else if (keyPath != null)
                {
                    cryptoSessionNew = _cryptoSession.Logon(keyPath, password);
                }
                else
                {
                    cryptoSessionNew = _cryptoSession.Logon(keyBinary, password);
                }
                // Stored only after Logon returns, so a failed logon keeps the earlier value.
                this.pass = password;
                _signerSession = cryptoSessionNew;
            }
        }

        /// <summary>
        /// Deletes matching certificates unconditionally, then logs on with the default key. Any
        /// failure, including one during deletion, is wrapped as
        /// gohub_private_key_could_not_be_opened, and the shared flag is not touched.
        /// </summary>
        public void DeleteOldCertsCskUz(string password)
        {
            try
            {
                DelOldCertificates(Client.CerificateDir);
                InitSigner(password, null, null);
            }
            catch(Exception ex){
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_could_not_be_opened, ex);
            }
        }

        /// <summary>
        /// Scans only the top level of the directory and does nothing if the directory is missing.
        /// </summary>
        private static void DelOldCertificates(string certificateDir)
        {
            if (Directory.Exists(certificateDir)){
                DirectoryInfo certificateDirInfo = new DirectoryInfo(certificateDir);
                foreach (FileInfo fileInfo in certificateDirInfo.GetFiles())
                {
                    // The extension comparison is exact and case-sensitive, so a file ending in
                    // .CER is not checked.
                    if (fileInfo.Extension == ".cer")
                    {
                        // A file that cannot be parsed throws here, which ends the scan and passes
                        // the exception to the caller.
                        X509Certificate certificate = X509Certificate.CreateFromCertFile(fileInfo.FullName);
                        // Only certificates whose issuer contains one of the two fixed substrings
                        // are deleted; all others stay.
                        if (certificate != null && (certificate.Issuer.Contains("SERIALNUMBER=UA-21579381") || certificate.Issuer.Contains("CN=ЦСК Укрзалізниці")))
                        {
                            fileInfo.Delete();
                        }
                    }
                }
            }        
        }

        /// <summary>
        /// Закриває особистий ключ.
        /// </summary>
        public void ClosePrivateKey()
        {
            // The using statement disposes the session held on entry even though the field is set
            // to null inside. A null session is skipped by using, and any exception from Dispose
            // is swallowed, so the field is null afterwards in every case.
            try 
            {
                using (_signerSession)
                {
                    _signerSession = null;
                }
            }
            catch
            {
            }
        }

        public SignerInfo SignerInfo()
        {
            // Runs before the try, so a missing session surfaces as gohub_invalid_operation
            // instead of being rewrapped.
            CheckKeyAccessible();
            try
            {
                return new SignerInfo(_signerSession.SignerInfo);
            }
            catch (Exception ex)
            { 
                throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_is_inaccessible, ex);
            }
        }

		/// <summary>
		/// Верифікує послідовність байт на відповідність заданому підпису.
		/// </summary>
		/// <param name="data">Послідовність байт для перевірки на підпис.</param>
		/// <param name="signature">Підпис.</param>
		/// <returns>Інформація про підписанта.</returns>
		public SignerInfo VerifySignature(byte[] data, byte[] signature)
		{
			// Needs only the crypto session, not an opened key. Every failure is wrapped as
			// gohub_private_key_is_inaccessible, which Gu45.SignerInfo catches before retrying
			// with an older canonical form.
			try
			{
				return new SignerInfo(_cryptoSession.Verify(data, signature));
			}
			catch (Exception ex)
			{
				throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_private_key_is_inaccessible, ex);
			}
		}
        

		private void CheckKeyAccessible()
		{
			// Checked without taking the lock, so it only tells whether a session was open at that
			// moment.
			if (_signerSession == null) throw new LordaLia.Gohub.Client.Core.ClientException(ClientError.Code.gohub_invalid_operation, "Private key is not opened");
		}


        public byte[] SignData(byte[] data)
        {
            CheckKeyAccessible();
            // The same lock serialises signing with logon and key listing.
            lock (lockThis)
            {
                return _signerSession.SignData(data);
            }
        }

        /* IDisposable members */

        public void Dispose()
        {
            // Nested using blocks dispose all four objects even if one of the Dispose calls
            // throws.
            using (_cryptoSession)
            {
                using (_cryptoClient)
                {
                    using (_signer)
                    using (_signerSession)
                    {
                        // The fields are cleared inside, but each using disposes the value it
                        // captured on entry. Afterwards GetKeysList can reopen the crypto session,
                        // while signing needs a new Open call.
                        _cryptoSession = null;
                        _cryptoClient = null;
                        _signer = null;
                        _signerSession = null;
                    }
                }
            }
        }

        /// <summary>
        /// Static, so the alternation is shared by every instance and survives Create replacing the
        /// manager.
        /// </summary>
        private static bool firstSignSession = false;
    }


    


}
