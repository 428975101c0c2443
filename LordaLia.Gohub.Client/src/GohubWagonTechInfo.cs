using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Core = LordaLia.Gohub.Client.Core;


namespace LordaLia.Gohub.Client
{
    /// <summary>класс для доступа к информации по техническим особенностям вагона</summary>
    public class GohubWagonTechInfo
    {
        /// <summary>
        /// Wrapped core object; never null after construction, and every property reads through to
        /// it without copying.
        /// </summary>
        private Core.WagonTechInfo m;

        /// <summary>создаёт экземпляр класса на основе данных, полученных из Core.WagonTechInfo</summary>
        /// <param name="coreWagon">Документ с техническими особенностями</param>
        internal GohubWagonTechInfo(Core.WagonTechInfo coreWagon)
        {
            if (coreWagon == null) { throw new ArgumentNullException("coreWagon"); }

            m = coreWagon;

            // Each list stays null when the core list is null, so callers must tell "no data"
            // (null) from "no conditions" (empty list).
            if (m.NewBuildSpecialCond != null)
            {
                // The list is built once here; later changes to the core list are not reflected in
                // this wrapper.
                NewBuildSpecialCond = new List<GohubWagSpecCond>();

                foreach (Core.WagSpecCond coreWagonSpecialCondition in m.NewBuildSpecialCond)
                {
                    // A null element in the core list makes the GohubWagSpecCond constructor throw
                    // ArgumentNullException, aborting construction.
                    NewBuildSpecialCond.Add(new GohubWagSpecCond(coreWagonSpecialCondition));
                }
            }

            // Same null-preserving conversion as for NewBuildSpecialCond.
            if (m.CloseRouteSpecialCond != null)
            {
                CloseRouteSpecialCond = new List<GohubWagSpecCond>();

                foreach (Core.WagSpecCond coreWagonSpecialCondition in m.CloseRouteSpecialCond)
                {
                    CloseRouteSpecialCond.Add(new GohubWagSpecCond(coreWagonSpecialCondition));
                }
            }

            // Same null-preserving conversion as for NewBuildSpecialCond.
            if (m.ExitBanSpecialCond != null)
            {
                ExitBanSpecialCond = new List<GohubWagSpecCond>();

                foreach (Core.WagSpecCond coreWagonSpecialCondition in m.ExitBanSpecialCond)
                {
                    ExitBanSpecialCond.Add(new GohubWagSpecCond(coreWagonSpecialCondition));
                }
            }

            // Same null-preserving conversion as for NewBuildSpecialCond.
            if (m.OtherBanAndNoteSpecialCond != null)
            {
                OtherBanAndNoteSpecialCond = new List<GohubWagSpecCond>();

                foreach (Core.WagSpecCond coreWagonSpecialCondition in m.OtherBanAndNoteSpecialCond)
                {
                    OtherBanAndNoteSpecialCond.Add(new GohubWagSpecCond(coreWagonSpecialCondition));
                }
            }
        }

        /// <summary>Возвращает документ с техническими особенностями</summary>
        internal Core.WagonTechInfo Core { get { return m; } }

        /// <summary>Номер вагона</summary>
        public string Num { get { return m.Num; } }

        /// <summary>Собственник. Административное представление названия ЮЛ-собственника согласно Методики «Форматно-логическая схема заполнения, структура и описание
        /// XML-файлов ФДУ-92 и ФДУ-94», доступна для перевода на английский язык. Может использоваться для вывода информации в печатную форму. При этом, если в поле
        /// ORG_NAME_ENG содержится слово Unknown (учитывая регистр), то данная информация не переводится на английский язык (используется только русский язык).</summary>
        public string AdmOwnerName { get { return m.AdmOwnerName; } }

        /// <summary>Собственник. Если поле не заполнено, то информация о собственнике выводится только на
        /// русском языке с использованием тега «AdmOwnerName». В XML-файле содержится 10 тегов (Owner.0...Owner.9)</summary>
        public string Owner { get { return m.Owner; } }

        /// <summary>Арендатор. Административное представление названия ЮЛ-собственника согласно Методики «Форматно-логическая схема заполнения, структура и описание
        /// XML-файлов ФДУ-92 и ФДУ-94», доступна для перевода на английский язык. Может использоваться для вывода информации в печатную форму. При этом, если в поле ORG_NAME_ENG
        /// содержится слово Unknown (учитывая регистр), то данная информация не переводится на английский язык (используется только русский язык).</summary>
        public string AdmRenterName { get { return m.AdmRenterName; } }

        /// <summary>Арендатор. Если поле не заполнено, то информация об арендаторе выводится только на русском языке с использованием тега «AdmRenterName». В XML-файле
        /// содержится 10 тегов (Renter.0...Renter.9)</summary>
        public string Renter { get { return m.Renter; } }

        /// <summary>Оператор</summary>
        public string Operator { get { return m.Operator; } }

        /// <summary>Масса тары</summary>
        public string Tare { get { return m.Tare; } }

        /// <summary>Грузоподъёмность</summary>
        public string Capacity { get { return m.Capacity; } }

        /// <summary>Остаток ресурса до ремонта</summary>
        public string ResourceBeforeRepair { get { return m.ResourceBeforeRepair; } }

        /// <summary>Дата планового ремонта</summary>
        public string PlanRepairDateText { get { return m.PlanRepairDateText; } }

        /// <summary>Комментарий бойлерной системы</summary>
        public string LongBaseText { get { return m.LongBaseText; } }

        /// <summary>Запрет подкатки на ПТО</summary>
        public string RtpBan { get { return m.RtpBan; } }

        /// <summary>Коллекция особенных условий при закрытии маршрута</summary>
        public List<GohubWagSpecCond> CloseRouteSpecialCond { get; private set; }

        /// <summary>Коллекция особенных условий при формировании новых поездов</summary> 
        public List<GohubWagSpecCond> NewBuildSpecialCond { get; private set; }

        /// <summary>Коллекция особенных условий при выезде поездов </summary>
        public List<GohubWagSpecCond> ExitBanSpecialCond { get; private set; }

        /// <summary>Коллекция прочих запретов и особых указаний </summary>
        public List<GohubWagSpecCond> OtherBanAndNoteSpecialCond { get; private set; }

    }

}
