using System;
using System.IO;

namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Клас, що інкапсулює електронні копії документів, які входять до складу МД або ІконД.
    /// </summary>
    public class Attachment
    {
		/// <summary>
		/// Backing record for every property; the class itself holds no other state, so all getters
		/// read through this one field.
		/// </summary>
		private AttachmentInfo m;

		/// <summary>
		/// Wraps a record already received from the server, so none of the public constructor's
		/// argument checks run here.
		/// </summary>
		internal Attachment(AttachmentInfo info)
		{
			m = info;
		}

		/// <summary>
		/// Конструктор для створення об'єкту класу <see cref="Attachment" />.
		/// </summary>
		/// <param name="typeCode">Код типу документу у послідовності Codelist809 - Gu145/145.164 «Коди типів документів, що формуються державними органами».</param>
		/// <param name="registrationNumber">Регістраційний номер документа.</param>
		/// <param name="name">Назва приєднаного електронного документа (великими літерами з розширенням файла).</param>
		/// <param name="registrationDate">Дата реєстрації документа (якщо немає — <c>null</c>).</param>
		/// <param name="validFrom">Дата початку дії документа (якщо немає — <c>null</c>).</param>
		/// <param name="validTo">Дата завершення дії документа (якщо немає — <c>null</c>).</param>
		/// <param name="data">Текстові дані приєднаного електронного документа.</param>
		/// <exception cref="ClientException">У разі недопустимих параметрів.</exception>
		public Attachment(string typeCode, string smgsTypeCode, string name, string registrationNumber, DateTime registrationDate, DateTime validFrom, DateTime validTo, byte[] data)
		{
			// Every validation failure below is an ArgumentException, which the catch turns into a
			// ClientException with the attachment creation code, so callers see only
			// ClientException.
			try
			{
                // Exactly one of typeCode and smgsTypeCode must be non-empty; an empty string
                // counts the same as null.
                if (string.IsNullOrEmpty(typeCode) && string.IsNullOrEmpty(smgsTypeCode))
                {
                    throw new ArgumentException("typeCode and smgsTypeCode can not be null simultaneously");
                }
                if (!string.IsNullOrEmpty(typeCode) && !string.IsNullOrEmpty(smgsTypeCode))
                {
                    throw new ArgumentException("typeCode and smgsTypeCode can not be set simultaneously");
                }
                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentNullException("name");
                }
				if (string.IsNullOrEmpty(registrationNumber))
                {
                    throw new ArgumentNullException("registrationNumber");
                }
				// An empty array is rejected like null, so an attachment always carries at least
				// one byte of data.
				if (data == null || data.Length == 0)
                {
                    throw new ArgumentNullException("data");
                }

                // The dates are stored as given; the DateTime parameters cannot be null, so the
                // nullable getters return a value for records built here.
                m = new AttachmentInfo()
                {
					TypeCode = typeCode,
                    SmgsTypeCode = smgsTypeCode,
					Name = name,
					RegistrationNumber = registrationNumber,
					RegistrationDate = registrationDate,
					ValidFrom = validFrom,
					ValidTo = validTo,
					Data = data
                };
			}
			catch (Exception ex)
			{
				throw new ClientException(ClientError.Code.gohub_attachment_creation_failed, ex);
			}
		}

        /// <summary>
        /// Same checks as the constructor above; userData is stored without any check and may be
        /// null or empty.
        /// </summary>
        public Attachment(string typeCode, string smgsTypeCode, string name, string registrationNumber, DateTime registrationDate, DateTime validFrom, DateTime validTo, byte[] data, byte[] userData)
        {
            try
            {
                if (string.IsNullOrEmpty(typeCode) && string.IsNullOrEmpty(smgsTypeCode))
                {
                    throw new ArgumentException("typeCode and smgsTypeCode can not be null simultaneously");
                }
                if (!string.IsNullOrEmpty(typeCode) && !string.IsNullOrEmpty(smgsTypeCode))
                {
                    throw new ArgumentException("typeCode and smgsTypeCode can not be set simultaneously");
                }
                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentNullException("name");
                }
                if (string.IsNullOrEmpty(registrationNumber))
                {
                    throw new ArgumentNullException("registrationNumber");
                }
                if (data == null || data.Length == 0)
                {
                    throw new ArgumentNullException("data");
                }

                m = new AttachmentInfo()
                {
                    TypeCode = typeCode,
                    SmgsTypeCode = smgsTypeCode,
                    Name = name,
                    RegistrationNumber = registrationNumber,
                    RegistrationDate = registrationDate,
                    ValidFrom = validFrom,
                    ValidTo = validTo,
                    Data = data,
                    UserData = userData
                };
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_attachment_creation_failed, ex);
            }
        }

		/// <summary>
		/// Опис документу, що повідомляється Сервером.
		/// </summary>
		public string Description 
		{
			get { return m.Description; }
		}

		/// <summary>
		/// Строковий реквізит [0..30].
		/// Відповідає Gi02 / MD / GroupOfAttachedFileList : AttachedFile.AttachedFileCode.
		/// </summary>
		public string Id
		{
			get { return m.Id; }
		}

        /// <summary>
        /// Назва приєднаного електронного документа (великими літерами з розширенням файла).
        /// </summary>
		public string Name
		{
			get { return m.Name; }
		}

		/// <summary>
		/// Дата реєстрації документа (якщо немає — <c>null</c>).
		/// </summary>
		public DateTime? RegistrationDate
		{
			get { return m.RegistrationDate; }
		}

		/// <summary>
		/// Регістраційний номер документа.
		/// </summary>
		public string RegistrationNumber
		{
			get { return m.RegistrationNumber; }
		}

		/// <summary>
		/// Код типу документу у послідовності Codelist809 - Gu145/145.164 «Коди типів документів, що формуються державними органами».
		/// </summary>
		public string TypeCode
		{
			get { return m.TypeCode; }
		}
		/// <summary>
		/// Код типу документу у послідовності Codelist809 - Gu145/145.164 «Коди типів документів, що формуються державними органами».
		/// </summary>
		public string SmgsTypeCode
		{
			get { return m.SmgsTypeCode; }
		}

		/// <summary>
		/// Дата початку дії документа (якщо немає — <c>null</c>).
		/// </summary>
		public DateTime? ValidFrom
		{
			get { return m.ValidFrom; }
		}

		/// <summary>
		/// Дата завершення дії документа (якщо немає — <c>null</c>).
		/// </summary>
		public DateTime? ValidTo
		{
			get { return m.ValidTo; }
		}

		/// <summary>
		/// Текстові дані приєднаного електронного документа.
		/// </summary>
		public byte[] Data
		{
			get { return m.Data; }
		}

        /// <summary>
		/// Доданий електронний документ користувача (MD, 18.10)
		/// </summary>
        public byte[] UserData
        {
            get { return m.UserData; }
        }

		/// <summary>
		/// Зберігає вміст цього документу в PDF-файл.
		/// </summary>
		/// <param name="path">Шлях до <c>*.pdf</c>-файлу.</param>
		/// <remarks>Шлях обчислюється відносно робочої теки додатку, а тому його треба описувати повністю.</remarks>
		public void Save(string path)
		{
            // Data is written as is; no ClientException wrapping happens here, so file system
            // exceptions reach the caller directly.
            File.WriteAllBytes(path, Data);
		}
		public void SaveUserData(string path)
		{
            // If UserData is null, File.WriteAllBytes throws ArgumentNullException, which is
            // reported as the user data not existing code.
            try
            {
                File.WriteAllBytes(path, UserData);
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_attachment_user_data_not_existed, ex);
            }
		}

		/// <summary>
		/// Завантажує вміст нового електронного документу.
		/// </summary>
		/// <param name="typeCode">Код типу документу у послідовності Codelist809 - Gu145/145.164 «Коди типів документів, що формуються державними органами».</param>
		/// <param name="registrationNumber">Регістраційний номер документа.</param>
		/// <param name="name">Назва приєднаного електронного документа (великими літерами з розширенням файла).</param>
		/// <param name="registrationDate">Дата реєстрації документа (якщо немає — <c>null</c>).</param>
		/// <param name="validFrom">Дата початку дії документа (якщо немає — <c>null</c>).</param>
		/// <param name="validTo">Дата завершення дії документа (якщо немає — <c>null</c>).</param>
		/// <param name="path">Шлях до *.pdf-файлу.</param>
		/// <remarks>Шлях обчислюється відносно робочої теки додатку, а тому його треба описувати повністю.</remarks>
		/// <exception cref="ClientException">У разі неможливості завантаження файлу.</exception>
		public static Attachment Load(string typeCode, string smgsTypeCode, string name, string registrationNumber, DateTime registrationDate, DateTime validFrom, DateTime validTo, string path)
		{
			// A ClientException from the constructor passes through unchanged, so the caller gets
			// the validation error rather than a second wrapper.
			try
			{
				byte[] data = File.ReadAllBytes(path);
				return new Attachment(typeCode, smgsTypeCode, name, registrationNumber, registrationDate, validFrom, validTo, data);
			}
			catch (ClientException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new ClientException(ClientError.Code.gohub_attachment_creation_failed, ex);
			}
		}

        /// <summary>
        /// Both files are read before any argument is checked, so a bad path fails even when the
        /// other arguments are also invalid.
        /// </summary>
        public static Attachment LoadWithUserData(string typeCode, string smgsTypeCode, string name, string registrationNumber, DateTime registrationDate, DateTime validFrom, DateTime validTo, string pathPdf, string pathUserData)
        {
            try
            {
                byte[] data = File.ReadAllBytes(pathPdf);
                byte[] userData = File.ReadAllBytes(pathUserData);
                return new Attachment(typeCode, smgsTypeCode, name, registrationNumber, registrationDate, validFrom, validTo, data, userData);
            }
            catch (ClientException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ClientException(ClientError.Code.gohub_attachment_creation_failed, ex);
            }
        }

		/// <summary>
		/// Відправляє запит на створення вкладеного файлу.
		/// </summary>
		/// <param name="commutator">Канал, по якому здійснюється передача запиту на Сервер.</param>
		internal void Send(ICommutator commutator)
		{
            // Only Id and Description are taken from the server reply; the rest of the local
            // record stays as sent.
            AttachmentInfo response = (AttachmentInfo)Query(commutator, m);
			m.Id = response.Id;
			m.Description = response.Description;
		}

		/// <summary>
		/// The reply is either the result object or an Exception object; an Exception is thrown
		/// here instead of being returned.
		/// </summary>
		private object Query(ICommutator commutator, object request)
		{
			commutator.Send(request);
			object response = commutator.Receive();
			Exception exception = response as Exception;
			if (exception != null) throw exception;
			return response;
		}	
    }
}
