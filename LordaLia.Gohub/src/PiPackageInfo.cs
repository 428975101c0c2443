namespace LordaLia.Gohub {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Информация о пакете
    /// </summary>
    [Serializable]
    public class PiPackageInfo {
        /// <summary>
        /// Уникальный идентификатор пакета
        /// </summary>
        public string Id;

        /// <summary>
        /// Ревизия пакета
        /// </summary>
        public ulong? Revision;

        /// <summary>
        /// Дата и время последнего изменения
        /// </summary>
        public DateTime? RevisionDate;

        /// <summary>
        /// Уникальный идентификатор перевозки
        /// </summary>
        public string ConsignmentId;

        /// <summary>
        /// Статус
        /// </summary>
        public int? Status;

        /// <summary>
        /// Тело пакета
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// Спимок документов в пакете
        /// </summary>
        public List<PiPackageToEDataInfo> PiPackageToEDataList;
    }
}
