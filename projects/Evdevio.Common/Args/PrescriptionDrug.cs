/*
 * Describes one drug line of a prescription: codes, name, unit price, days, daily count, a float
 * taking amount so fractions fit, and two flags.
 */
namespace Evdevio.Args
{
    public class PrescriptionDrug
    {
        public string drugCode { get; set; }
        public string alterDrugCode { get; set; }
        public string drugName { get; set; }
        public int drugUnitPrice { get; set; }
        public int drugTakingDays { get; set; }
        public int drugTakingCountAday { get; set; }
        public float drugTakingAmount { get; set; }
        public string reimburseFlag { get; set; }
        public string payAllFlag { get; set; }
    }
}
