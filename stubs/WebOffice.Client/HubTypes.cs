// Stand-in for data types of the railway hub's client library (LordaLia.WebOffice), which can't be
// had: the e-order loads of the reference data, as the service uses them. (Queries, paging, cover
// documents and planning records are in the LordaLia.WebOffice.Dom stand-in, the FDU-92/GU-46/GU-45
// states and lists in LordaLia.EDocs.)

namespace LordaLia.WebOffice
{
    /// <summary>A load of an e-order (EO) in the reference data.</summary>
    public class NsiLoad
    {
        public string Id { get; set; }
        public string EOId { get; set; }
        public string EOIdent { get; set; }
        public string EONumber { get; set; }
        public string EOShortNumber { get; set; }
        public string Number { get; set; }
        public string ShortNumber { get; set; }
        public string DepartureEsr { get; set; }
        public string ArrivalEsr { get; set; }
        public string PlanLoadDate { get; set; }
        public string Date { get; set; }
        public string WagCount { get; set; }
        public string WagCountApproved { get; set; }
        public string WagCountAvailable { get; set; }
        public string DoubleOper { get; set; }
        public string ShuttleTrain { get; set; }
        public NsiLoadCondition Condition { get; set; }
        public NsiLoadWagon Wagon { get; set; }
        public NsiLoadCargo Cargo { get; set; }
        public NsiLoadClient Sender { get; set; }
        public NsiLoadClient Recipient { get; set; }
        public NsiLoadClient Payer { get; set; }
    }

    public class NsiLoadCondition
    {
        public string Type { get; set; }
        public string ShowText { get; set; }
    }

    public class NsiLoadWagon
    {
        public string KRSCode { get; set; }
        public string KRSName { get; set; }
        public string OwnerCode { get; set; }
        public string OwnerName { get; set; }
        public string Property { get; set; }
    }

    public class NsiLoadCargo
    {
        public string EtsngCode { get; set; }
        public string EtsngName { get; set; }
    }

    public class NsiLoadClient
    {
        public string Code4 { get; set; }
        public string PayerCode { get; set; }
        public string ShortName { get; set; }
    }
}
