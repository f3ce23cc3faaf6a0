/*
 * One prescribed drug in PrescriptionInfo.prescriptionDrugList, with its price and dosing.
 * drugCode is a string, although the sample shows a number.
 */
namespace Evdevio.Message.Service
{
    public class DrugUsageInfo
    {
        //'drugCode': 649001351, 
        //'alterDrugCode': None, 
        //'drugName': '삐아제정',
        //'drugUnitPrice': 90,
        //'drugTakingDays': 10,
        //'drugTakingCountAday': 1,
        //'drugTakingAmount': 3.0,
        //'reimburseFlag': 'false',
        //'represcribedDrugFlag': 'false',
        //'newDrugFlag': 'false',
        //'payAllFlag': 'false'

        public string drugCode { get; set; }
        /// <summary>
        /// Null when there is no alternative code, as the sample's None shows.
        /// </summary>
        public string alterDrugCode { get; set; }
        public string drugName { get; set; }
        public int drugUnitPrice { get; set; }
        public int drugTakingDays { get; set; }
        public int drugTakingCountAday { get; set; }
        public float drugTakingAmount { get; set; }
        /// <summary>
        /// These four flags are the strings "true" and "false", not bool, so test them as text.
        /// </summary>
        public string reimburseFlag { get; set; }
        public string represcribedDrugFlag { get; set; }
        public string newDrugFlag { get; set; }
        public string payAllFlag { get; set; }

    }
}
