/*
 * Maps a doctor_restrict_service row keyed by hospital code and doctor number, the pair that
 * DataClient.FindDoctorServiceByPKs queries with. DataClient.UpdateDoctorServiceData sends every
 * property except UpdateDate.
 */
using Evdevio.Generic.Attribute;

namespace Evdevio.Data.Model {

    [DbTable(TableName = "doctor_restrict_service")]
    public class DoctorRestrictService {

        [DbColumn(ColumnName = "hospital_code", IsPrimary = true)]
        public string HospitalCode { get; set; }

        [DbColumn(ColumnName = "doctor_no", IsPrimary = true)]
        public string DoctorNo { get; set; }

        [DbColumn(ColumnName = "hospital_name")]
        public string HospitalName { get; set; }

        [DbColumn(ColumnName = "clinic_name")]
        public string ClinicName { get; set; }

        [DbColumn(ColumnName = "doctor_name")]
        public string DoctorName { get; set; }

        [DbColumn(ColumnName = "restrict_services")]
        public string RestrictServices { get; set; }

        [DbColumn(ColumnName = "update_date")]
        public string UpdateDate { get; set; }
    }
}
