using System;
using System.Collections.Generic;
using LordaLia.Gohub.Client.Core;
using Core = LordaLia.Gohub.Client.Core;

namespace LordaLia.Gohub.Client
{
    /// <summary> пакет ПИ с форматом контейнера </summary>
    public class GohubPiPackage
    {
        /// <summary>
        /// Core package; Save and all properties except the list delegate to it.
        /// </summary>
        private Core.PiPackage m;

       internal GohubPiPackage(Core.PiPackage corePiPackage)
        {
            if (corePiPackage == null) { throw new ArgumentNullException("corePiPackage"); }

            m = corePiPackage;

            // Unlike GohubWagonTechInfo, the list is always created, so it is never null; a null
            // core list throws NullReferenceException.
            PiPackageToEDataList = new List<GohubPiPackageToEData>();

            foreach (Core.PiPackageToEData coreDoc in m.PiPackageToEDataList)
            {
                // A snapshot built once; items added to the core package later do not appear.
                PiPackageToEDataList.Add(new GohubPiPackageToEData(coreDoc));
            }
        }

        internal Core.PiPackage Core { get { return m; } }

        /// <summary>Идентификатор пакета</summary>
        public string Id { get { return m.Id; } }

        /// <summary>Номер ревизии</summary>
        public UInt64? Revision { get { return m.Revision; } }

        /// <summary>Дата формирования</summary>
        public DateTime? RevisionDate { get { return m.RevisionDate; } }

        /// <summary>Идентификатор консолидации</summary>
        public string ConsignmentId { get { return m.ConsignmentId; } }

        /// <summary>Статус пакета (не обрабатывается при добавлении электронного документа в пакет)</summary>
        public int? Status { get { return m.Status; } }

        /// <summary>Коллекция GohubPiPackageToEData объектов</summary>
        public List<GohubPiPackageToEData> PiPackageToEDataList { get; private set; }

        /// <summary>Двоичные данные пакета</summary>
        public byte[] Data { get { return m.Data; } }

        /// <summary>Сохраняет данные в XML файл пакета ПИ</summary>
        /// <param name="path">Полный путь сохранения</param>
        public void Save(string path)
        {
            try
            {
                // Only ClientException is wrapped; IO errors from the core pass through as they
                // are.
                m.Save(path);
            }
            catch (ClientException ex)
            {
                throw new GohubException(ex);
            }
        }
    }
}
