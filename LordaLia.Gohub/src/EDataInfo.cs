namespace LordaLia.Gohub {
    using System;

    /// <summary>
    /// Информация об электронном документе
    /// </summary>
    [Serializable]
    public class EDataInfo {
        /// <summary>
        /// Уникальный идентификатор документа
        /// </summary>
        public string Id;

        /// <summary>
        /// Ревизия
        /// </summary>
        public ulong? Revision;

        /// <summary>
        /// Дата и время последнего изменения
        /// </summary>
        public DateTime? RevisionDate;

        /// <summary>
        /// Версия документа
        /// </summary>
        public string Version;

        /// <summary>
        /// Тип документа
        /// </summary>
        public uint DocType;

        /// <summary>
        /// Тело документа
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// Статус документа
        /// </summary>
        public int? Status;

        /// <summary>
        /// Вложение к документу
        /// </summary>
        public AttachmentInfo Attachment;
    }
}
