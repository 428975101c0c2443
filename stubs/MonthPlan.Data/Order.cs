// Stand-in for LordaLia.MonthPlan.Data, a library of another product that can't be had: an order of
// the month plan, as the hub lists it (JSON) and returns it, and as the service writes the month's
// orders out (XML). Only the members the service uses.
namespace LordaLia.MonthPlan.Data
{
    public class Order
    {
        /// <summary>The order's id in the plan.</summary>
        public string uid_plan { get; set; }
    }
}
