using System;
using LordaLia.Gohub.Client.Agent;
using Core = LordaLia.Gohub.Client.Core;


namespace LordaLia.Gohub.Client
{
    /// <summary>
    /// Read-only wrapper for a reference to an electronic document within a package.
    /// </summary>
    public class GohubPiPackageToEData
    {
        private Core.PiPackageToEData m;

        /// <summary>создаёт экземпляр класса на основе данных, полученных из Core.GohubPiPackageToEData</summary>
        /// <param name="packageToEData">данные «Ссылка на электронный документ в пакете ПИ»</param>
        internal GohubPiPackageToEData(Core.PiPackageToEData packageToEData)
        {
            // The parameter name reported in the exception differs from the actual name
            // packageToEData.
            if (packageToEData == null) { throw new ArgumentNullException("corePiPackageToEData"); }

            m = packageToEData;
        }

        /// <summary>Указывает родительский объект</summary>
        internal Core.PiPackageToEData Core { get { return m; } }

        /// <summary>Идентификатор ссылки</summary>
        public string Id { get { return m.Id; } }

        /// <summary>Идентификатор электронного документа</summary>
        public string EDataId { get { return m.EDataId; } }

        /// <summary>Версия электронного документа</summary>
        public string EDataVersion { get { return m.EDataVersion; } }

        /// <summary>Примечания для работников Облуги ТР при работе с пакетом •&#160;при удалении или изменении сообщения работникам Облуги ТР выводится
        /// диалоговая форма со значением данного тега</summary>
        public string Note { get { return m.Note; } }

        /// <summary>Идентификатор пакета</summary>
        public string PiPackageId { get { return m.PiPackageId; } }

        /// <summary>Статус ссылки на электронный документ (не обрабатывается при добавлении в пакет ПИ нового документа)</summary>
        public int? Status { get { return m.Status; } }
    }
}
