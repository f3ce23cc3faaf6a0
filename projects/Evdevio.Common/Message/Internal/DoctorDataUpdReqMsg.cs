/*
 * Body InternalMessage deserializes for a send-prefixed UPD-DOC-DAT id; its six string properties
 * are filled by name from the JSON, and any the JSON omits stay null.
 */
namespace Evdevio.Message.Internal
{
    public class DoctorDataUpdReqMsg
    {
        public string HospitalCode
        {
            get;
            set;
        }
        public string DoctorNo
        {
            get;
            set;
        }
        public string HospitalName
        {
            get;
            set;
        }
        public string ClinicName
        {
            get;
            set;
        }
        public string DoctorName
        {
            get;
            set;
        }
        public string RestrictServices
        {
            get;
            set;
        }

        public DoctorDataUpdReqMsg()
        {
        }
    }
}
