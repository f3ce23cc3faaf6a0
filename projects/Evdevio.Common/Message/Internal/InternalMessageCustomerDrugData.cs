/*
 * Bodies for QRY-CUS-DRG. The request carries a customer's identity, prescriber and drug codes,
 * and the reply wraps a CustomerServiceData record. CustomerServiceData's ToString renders
 * selected fields as one line of braces and brackets. It prints CustomerId, LimitedServices, Memo,
 * LatestVisitDate, PrevPrescriptDrugs and DrugPrescriptDates. It leaves out FirstVisitDate,
 * DoctorBlockedServices and CustomerContentsList.
 */
using System.Collections.Generic;
using System.Text;
using Evdevio.Data.Model;

namespace Evdevio.Message.Internal
{
    public class CustomerDrugQryReqMsg
    {
        /// <summary>
        /// Lower-case public fields, unlike the property-based messages elsewhere; InternalMessage
        /// also reads this type for send-prefixed UPD-CUS-DRG ids.
        /// </summary>
        public int customerSeq;
        public string customerName;
        public string birthDate; // 2012-10-10
        public string genderCode; // M/F
        public string hospitalOrgNo;
        public string doctorLicenseNo;
        public List<string> drugCodeList;
        public string isContentServiceIncluded; // Y or N
    }

    public class CustomerDrugQryRspMsg
    {
        public string Result { get; set; }
        public string ResultCode { get; set; }
        public string ResultDesc { get; set; }
        public CustomerServiceData CustomerServiceData { get; set; }
    }


    public class CustomerServiceData
    {
        public long CustomerId { get; set; }
        public List<string> LimitedServices { get; set; }
        public string Memo { get; set; }
        public string FirstVisitDate { get; set; } // yyyyMMdd
        public string LatestVisitDate { get; set; } // yyyyMMdd
        public List<string> PrevPrescriptDrugs { get; set; }
        public List<DrugPrescriptDate> DrugPrescriptDates { get; set; }
        public List<string> DoctorBlockedServices { get; set; }
        public List<CustomerContents> CustomerContentsList { get; set; }

        /// <summary>
        /// Each list prints as [a,b]: items are appended with trailing commas and the last one is
        /// removed. Null and empty lists both print []. Example: LimitedServices ["A","B"] gives
        /// "LimitedServices:[A,B],". A null Memo or date appends nothing, leaving "Memo:,".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CustomerServiceData{");
            sb.Append("CustomerId:").Append(CustomerId).Append(",");

            sb.Append("LimitedServices:");
            if (LimitedServices != null && LimitedServices.Count > 0)
            {
                sb.Append("[");
                foreach (var item in LimitedServices)
                {
                    sb.Append(item).Append(",");
                }
                // Reached only when the list has at least one item, so the last character is
                // always the comma after the final item.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]").Append(",");
            }
            else
            {
                sb.Append("[]").Append(",");

            }

            sb.Append("Memo:").Append(Memo).Append(",");

            sb.Append("LatestVisitDate:").Append(LatestVisitDate).Append(",");

            sb.Append("PrevPrescriptDrugs:");
            if (PrevPrescriptDrugs != null && PrevPrescriptDrugs.Count > 0)
            {
                sb.Append("[");
                foreach (var item in PrevPrescriptDrugs)
                {
                    sb.Append(item).Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append("]").Append(",");
            }
            else
            {
                sb.Append("[]").Append(",");
            }

            sb.Append("DrugPrescriptDates:");
            if (DrugPrescriptDates != null && DrugPrescriptDates.Count>0)
            {
                sb.Append("[");
                foreach (var item in DrugPrescriptDates)
                {
                    sb.Append("{");
                    sb.Append("DrugCode:").Append(item.DrugCode).Append(",");
                    // The printed label is PrescribedDate, while the property is PrescriptDate.
                    sb.Append("PrescribedDate:").Append(item.PrescriptDate);
                    sb.Append("}").Append(",");
                }
                sb.Remove(sb.Length - 1, 1);
                // DrugPrescriptDates is the last field printed, so no comma follows it before the
                // closing brace.
                sb.Append("]");
            }
            else
            {
                sb.Append("[]");
            }

            sb.Append("}");
            return sb.ToString();
        }
    }
}
