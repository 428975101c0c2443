namespace LordaLia.Gohub {
    using System;

    /// <summary>
    /// Информация связи пакета с документом
    /// </summary>
    [Serializable]
    public class PiPackageToEDataInfo {
        /// <summary>
        /// Уникальный идентификатор связи
        /// </summary>
        public string Id;

        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public string EDataId;

        /// <summary>
        /// Версия документа
        /// </summary>
        public string EDataVersion;

        /// <summary>
        /// Примечание
        /// </summary>
        public string Note;

        /// <summary>
        /// Идентификатор пакета
        /// </summary>
        public string PiPackageId;

        /// <summary>
        /// Статус
        /// </summary>
        public int? Status;
    }
}
