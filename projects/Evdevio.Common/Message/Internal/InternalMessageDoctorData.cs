/*
 * Doctor query bodies for QRY-DOC-DAT. InternalMessage reads DoctorDataQryReqMsg for send-prefixed
 * ids and DoctorDataQryRspMsg otherwise, the reply holding a counted list of DoctorRestrictService
 * records.
 */
using System.Collections.Generic;
using Evdevio.Data.Model;

namespace Evdevio.Message.Internal
{

    public class DoctorDataQryRspMsg
    {
        public string Result { get; set; }
        public string ResultCode { get; set; }
        public string ResultDesc { get; set; }
        public int DataCount { get; set; }
        public List<DoctorRestrictService> DoctorServiceList { get; set; }

        public DoctorDataQryRspMsg()
        {
        }
    }

    public class DoctorDataQryReqMsg
    {
        public string QryCondition { get; set; }
        public string DoctorName { get; set; }
        public string HospitalName { get; set; }
        public string HospitalOrgCode { get; set; }
        public string DoctorNo { get; set; }
    }
}
