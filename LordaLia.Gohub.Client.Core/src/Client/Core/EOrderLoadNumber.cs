/*
 * Plain data holder for one load-number record of an electronic order, with every value kept as a
 * public string field.
 */
namespace LordaLia.Gohub.Client.Core
{
    /// <summary>
    /// Every field is a string, including the counts and the date, and none is initialised, so each
    /// starts as null and any numeric or date parsing is left to the code that reads it.
    /// </summary>
    public class EOrderLoadNumber
    {
        public string EONumber;
        public string Number;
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
        public string EOrderId;
        public string EOrderIdMessplane;
        public string EOrderLoadId;

    }
}
