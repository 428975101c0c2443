/*
 * Wraps a core attachment record in a public object. The constructors and Load overloads build the
 * core record, either from byte arrays or from the full contents of files, and every property
 * reads straight through to that record. Save and SaveUserData write the stored bytes out and
 * rethrow a core ClientException as a GohubException. Callers therefore catch one exception type
 * for core errors. The internal constructor lets other wrappers in this library expose attachments
 * they already hold.
 */
using System;
using System.IO;
using Core = LordaLia.Gohub.Client.Core;


namespace LordaLia.Gohub.Client
{

    /// <summary>
    /// Дополнительный файл (Аттач)
    ///</summary>
    public class GohubAttachment
    {
        /// <summary>
        /// The wrapped core record is assigned only by a constructor and never replaced, so every
        /// property reflects this one object.
        /// </summary>
        private Core.Attachment m;

        public GohubAttachment(string typeCode,
                               string smgsTypeCode,
                               string name,
                               string registrationNumber,
                               DateTime registrationDate,
                               DateTime validFrom,
                               DateTime validTo,
                               byte[] data)
        {
            // Only the main content is given here, and no user data array is passed to the core.
            m = new Core.Attachment(typeCode, smgsTypeCode, name, registrationNumber, registrationDate, validFrom, validTo, data);
        }

        public GohubAttachment(string typeCode,
                               string smgsTypeCode,
                               string name,
                               string registrationNumber,
                               DateTime registrationDate,
                               DateTime validFrom,
                               DateTime validTo,
                               byte[] dataPdf,
                               byte[] userData)
        {
            // The second array goes to the core as user data, which SaveUserData later writes out
            // separately from the main content.
            m = new Core.Attachment(typeCode, smgsTypeCode, name, registrationNumber, registrationDate, validFrom, validTo, dataPdf, userData);
        }

        internal GohubAttachment(Core.Attachment coreAttachment)
        {
            // Null is rejected up front, so no property read can fail later on a missing core
            // record.
            if (coreAttachment == null) { throw new ArgumentNullException("coreAttachment"); }

            m = coreAttachment;
        }

        /// <summary>
        /// Указавает родительский ресурс
        /// </summary>
        internal Core.Attachment Core { get { return m; } }

        /// <summary>
        /// Описание реквизитов файла 
        ///</summary>
        public string Description { get { return m.Description; } }

        /// <summary>
        /// Идентификатор файла ссылка
        /// </summary>
		public string Id { get { return m.Id; } }

        /// <summary>
        /// Название файла
        ///</summary>
        public string Name { get { return m.Name; } }

        /// <summary>
        /// Дата выдачи документа выдавшей организацией
        ///</summary>
        public DateTime? RegistrationDate { get { return m.RegistrationDate; } }

        /// <summary>
        /// Регистрационный номер выдавшей организации
        ///</summary>
        public string RegistrationNumber { get { return m.RegistrationNumber; } }

        /// <summary>
        /// Код типа файла
        ///</summary>
        public string TypeCode { get { return m.TypeCode; } }

        /// <summary>
        /// Код типа документа смгс
        ///</summary>
        public string SmgsTypeCode { get { return m.SmgsTypeCode; } }

        /// <summary>
        /// Дата начала действия
        ///</summary>
        public DateTime? ValidFrom { get { return m.ValidFrom; } }

        /// <summary>
        /// Дата окончания действия
        ///</summary>
        public DateTime? ValidTo { get { return m.ValidTo; } }

        /// <summary>
        /// Содержимое аттача
        ///</summary>
        public byte[] Data { get { return m.Data; } }

        /// <summary>
        /// Содержимое доп. данных
        ///</summary>
        public byte[] UserData { get { return m.UserData; } }

        #region static GohubAttachment Load(...)
        /// <summary>Создает новый объект GohubAttachment из документа, взятого по пути path</summary>
        public static GohubAttachment Load(string typeCode,
                               string smgsTypeCode,
                               string name,
                               string registrationNumber,
                               DateTime registrationDate,
                               DateTime validFrom,
                               DateTime validTo,
                               string path)
        {
            // File.ReadAllBytes loads the whole file into memory before the core record is built.
            // Its IO errors, such as a missing file, reach the caller as they are rather than as
            // GohubException.
            return new GohubAttachment(typeCode, smgsTypeCode, name, registrationNumber, registrationDate, validFrom, validTo, File.ReadAllBytes(path));
        }

        public static GohubAttachment Load(string typeCode,
                               string name,
                               string registrationNumber,
                               DateTime registrationDate,
                               DateTime validFrom,
                               DateTime validTo,
                               string path)
        {
            // Fills the SMGS type code with null and delegates, so both single-file overloads
            // build the attachment the same way.
            return Load(typeCode, null, name, registrationNumber, registrationDate, validFrom, validTo, path);
        }

        public static GohubAttachment Load(string typeCode,
                               string smgsTypeCode,
                               string name,
                               string registrationNumber,
                               DateTime registrationDate,
                               DateTime validFrom,
                               DateTime validTo,
                               string pathPdf,
                               string pathUserData)
        {
            // Both files are read before construction, so if either read throws, no attachment is
            // created.
            return new GohubAttachment(typeCode, smgsTypeCode, name, registrationNumber, registrationDate, validFrom, validTo, File.ReadAllBytes(pathPdf), File.ReadAllBytes(pathUserData));
        }

        /// <summary>
        /// This overload and the first single-file one both take eight arguments and differ only in
        /// where the DateTime values sit. For example, (code, name, number, d1, d2, d3, pdfPath,
        /// dataPath) binds here, while (code, smgs, name, number, d1, d2, d3, path) binds to the
        /// single-file overload.
        /// </summary>
        public static GohubAttachment Load(string typeCode,
                               string name,
                               string registrationNumber,
                               DateTime registrationDate,
                               DateTime validFrom,
                               DateTime validTo,
                               string pathPdf,
                               string pathUserData)
        {
            return Load(typeCode, null, name, registrationNumber, registrationDate, validFrom, validTo, pathPdf, pathUserData);
        }
        #endregion

        /// <summary>Сохраняет данные в файл</summary>
        /// <param name="path">Полный путь сохранения</param>
        public void Save(string path)
        {
            try
            {
                // Only Core.ClientException is converted, and any other exception from the core
                // save passes through unchanged.
                m.Save(path);
            }
            catch (Core.ClientException ex)
            {
                throw new GohubException(ex);
            }
        }

        /// <summary>
        /// Сохраняет данные в файл
        /// </summary>
        /// <param name="path"></param>
        public void SaveUserData(string path)
        {
            try
            {
                // Writes the user data part rather than the main content, and translates failures
                // the same way as Save.
                m.SaveUserData(path);
            }
            catch (Core.ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
    }
}
