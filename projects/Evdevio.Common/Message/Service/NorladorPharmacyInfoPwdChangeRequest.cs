/*
 * Password change keyed by business registration number and service phone number. The constructor
 * sets "2.1" from MSG_VER_PWD_CHNG_REQ, whatever the field note says.
 */
namespace Evdevio.Message.Service
{
    public class NorladorPharmacyInfoPwdChangeRequest
    {
        public string version; //"version": "2.0"
        public string businessRegisterNo; //사업자번호
        public string serviceTempNo; //서비스디폴트 전화번호
        public string loginPassword; //변경할 비밀번호

        public NorladorPharmacyInfoPwdChangeRequest() {
            this.version = MessageVersion.MSG_VER_PWD_CHNG_REQ; ;
        }
    }
}
