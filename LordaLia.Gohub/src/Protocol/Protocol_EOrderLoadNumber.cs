/*
 * Serializable request and response pair: the request carries departure and arrival identifiers
 * with a planned load date, and the response returns a set of text fields.
 */
using System;

namespace LordaLia.Gohub.Protocol
{
    /// <summary>
    /// Every field is a public string, so a value the sender leaves unset arrives as null rather
    /// than a typed default.
    /// </summary>
    [Serializable]
    public class EOrderLoadNumberResponse
    {
        public string EONumber;
        public string Number;
        /// <summary>
        /// Counts are carried as strings like every other field here, so parsing them is left to
        /// the receiver.
        /// </summary>
        public string WagonCount;
        public string WagonCountApproved;
        public string ConditionType;
        public string ConditionText;
        public string KRSCode;
        public string KRSName;
        public string WagonOwnerCode;
        public string WagonOwnerName;
        public string CargoEtsngCode;
        public string CargoEtsngName;
        public string WagonCountAvailable;
        public string DoubleOper;
        public string ShuttleTrain;
        public string Date;
        public string SenderCode;
        public string SenderName;
        public string RecipientCode;
        public string RecipientName;
        public string PayerCode;
        public string PayerName;
        public string WagonProperty;
        public string EOrderId; // почему-то ФДП_Э-ЗАЯВА и ФДП_Э-ЗАЯВА_НА_ПОГР-РОЗ_ВІД_ПЛАН-Ф-Ї имеют разные id
        public string EOrderIdMessplane; // почему-то ФДП_Э-ЗАЯВА и ФДП_Э-ЗАЯВА_НА_ПОГР-РОЗ_ВІД_ПЛАН-Ф-Ї имеют разные id
        public string EOrderLoadId; // идентификатор документа Э-ЗАЯВА на загрузку/перегрузку
    }

    [Serializable]
    public class EOrderLoadNumberRequest
    {
        public string DepartureId;
        public string ArrivedId;
        public string PlanLoadDate; // формат даты: yyyymmdd
        /// <summary>
        /// Stores the three arguments as given; PlanLoadDate is not checked against the format
        /// noted above.
        /// </summary>
        public EOrderLoadNumberRequest(string departureId, string arrivedId, string planLoadDate)
        {
            DepartureId = departureId;
            ArrivedId = arrivedId;
            PlanLoadDate = planLoadDate;
        }
    }
}
