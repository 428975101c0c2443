namespace LordaLia.Gohub {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Паспортные данные о вагоне
    /// </summary>
    [Serializable]
    public class WagTechInfo {
        /// <summary>
        /// Номер
        /// </summary>
        public string Num;

        /// <summary>
        /// Собственник
        /// </summary>
        public string AdmOwnerName;

        /// <summary>
        /// Владелец
        /// </summary>
        public string Owner;

        /// <summary>
        /// Арендатор
        /// </summary>
        public string AdmRenterName;

        /// <summary>
        /// Пользователь
        /// </summary>
        public string Renter;

        /// <summary>
        /// Оператор
        /// </summary>
        public string Operator;

        /// <summary>
        /// Тара
        /// </summary>
        public string Tare;

        /// <summary>
        /// Грузоподъемность
        /// </summary>
        public string Capacity;

        /// <summary>
        /// Ресурс до ремонта
        /// </summary>
        public string ResourceBeforeRepair;

        /// <summary>
        /// Плановый ремонт
        /// </summary>
        public string PlanRepairDateText;

        /// <summary>
        /// Полная база
        /// </summary>
        public string LongBaseText;

        /// <summary>
        /// Ограничения
        /// </summary>
        public string RtpBan;

        /// <summary>
        /// Список спец. условий | закрытия станции и пути, в т.ч.
        /// </summary>
        public List<WagSpecCondInfo> CloseRouteSpecialCond;

        /// <summary>
        /// Список спец. условий | запрет постройки
        /// </summary>
        public List<WagSpecCondInfo> NewBuildSpecialCond;

        /// <summary>
        /// Список спец. условий | запрет выхода
        /// </summary>
        public List<WagSpecCondInfo> ExitBanSpecialCond;

        /// <summary>
        /// Список спец. условий | запрет погрузки/выгрузки, другие запреты и отметки
        /// </summary>
        public List<WagSpecCondInfo> OtherBanAndNoteSpecialCond;
    }

    /// <summary>
    /// Информация о спец. условиях по вагону
    /// </summary>
    [Serializable]
    public class WagSpecCondInfo {
        /// <summary>
        /// Код спец.
        /// </summary>
        public string Code;

        /// <summary>
        /// Описание спец. усл.
        /// </summary>
        public string Name;

        /// <summary>
        /// Мнемокод спец. усл.
        /// </summary>
        public string MnemoCode;
    }
}
