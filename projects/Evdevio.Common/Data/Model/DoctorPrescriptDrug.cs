/*
 * Maps a doctor_prescript_drug row whose primary key is the customer ID paired with the doctor
 * number; the dates and reserved values are held as strings.
 */
using Evdevio.Generic.Attribute;

namespace Evdevio.Data.Model {

    [DbTable(TableName = "doctor_prescript_drug")]
    public class DoctorPrescriptDrug {

        [DbColumn(ColumnName = "customer_id", IsPrimary = true)]
        public long CustomerId { get; set; }

        [DbColumn(ColumnName = "doctor_no", IsPrimary = true)]
        public string DoctorNo { get; set; }

        /// <summary>
        /// Drug codes share one string column here, while CustomerDrug keys each drug code as its
        /// own row.
        /// </summary>
        [DbColumn(ColumnName = "drug_codes")]
        public string DrugCodes { get; set; }

        /// <summary>
        /// hospital_code is not part of the key.
        /// </summary>
        [DbColumn(ColumnName = "hospital_code")]
        public string HospitalCode { get; set; }

        [DbColumn(ColumnName = "latest_date")]
        public string LatestDate { get; set; }

        [DbColumn(ColumnName = "resv1")]
        public string Resv1 { get; set; }

        [DbColumn(ColumnName = "resv2")]
        public string Resv2 { get; set; }

        [DbColumn(ColumnName = "resv3")]
        public string Resv3 { get; set; }

    }
}
