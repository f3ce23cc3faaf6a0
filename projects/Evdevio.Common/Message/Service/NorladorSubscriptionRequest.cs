/*
 * Subscription check by business registration number and service phone number. Version is "2.1"
 * from MSG_VER_SVC_SUBC_CHECK_REQ, whatever the field note says.
 */
namespace Evdevio.Message.Service
{
    public class NorladorSubscriptionRequest
    {
        public string version; //"version": "2.0"
        public string businessRegisterNo;// 사업자등록번호 전달
        public string serviceTempNo; // 서비스 전화번호 전달

        public NorladorSubscriptionRequest() {
            this.version = MessageVersion.MSG_VER_SVC_SUBC_CHECK_REQ;
        }
    }
}
