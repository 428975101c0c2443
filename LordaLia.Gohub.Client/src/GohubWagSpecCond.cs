using System;
using Core = LordaLia.Gohub.Client.Core;

namespace LordaLia.Gohub.Client
{
    /// <summary>класс дл доступа к информации по особенным условиям эксплуатации вагонов</summary>
    public class GohubWagSpecCond
    {
        private Core.WagSpecCond m;

        /// <summary>создаёт экземпляр класса на основе данных, полученных из Core.WagonTechInfo</summary>
        /// <param name="specialCondition">Объект с данными по особенному условию</param>
        internal GohubWagSpecCond(Core.WagSpecCond specialCondition)
        {
            if (specialCondition == null) { throw new ArgumentNullException("coreWagSpecCond"); }
            
            m = specialCondition;
        }

        /// <summary>Код особого условия</summary>
        public string Code { get { return m.Code; } }

        /// <summary>Название особого условия</summary>
        public string Name { get { return m.Name; } }

        /// <summary>Мнемо код особого условия, для быстрого анализа без необходимости расшифровки номера</summary>
        public string MnemoCode { get { return m.MnemoCode; } }

        /// <summary>Возвращает документ с техническими особенностями</summary>
        internal Core.WagSpecCond Core { get { return m; } }
    }
}
