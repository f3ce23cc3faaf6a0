namespace Evdevio.Message.Service
{
    public class NorladorPhamacyInfoJoinRequest
    {
        public string version; //"version": "2.0"
        public string businessRegisterNo; //사업자등록번호 전달
        public string serviceTempNo; //서비스 전화번호 전달
        public string loginId;
        public string loginPassword;

        //5.25 착오로 인해 데이타 보정을 위해서만 적용하는 동의 포함
        public string requiredAgreementFlag; //필수전자 우편
        /// <summary>
        /// Agreement flags are strings, not bool.
        /// </summary>
        public string adAgreementFlag; //광고전자 우편

        public NorladorPhamacyInfoJoinRequest()
        {
            // Uses MSG_VER_SUBS_AUTH_REQ (2.0); there is no separate join constant.
            this.version = MessageVersion.MSG_VER_SUBS_AUTH_REQ;
        }
    }
}
