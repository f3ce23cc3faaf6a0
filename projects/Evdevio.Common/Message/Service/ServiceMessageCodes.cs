namespace Evdevio.Message.Service
{
    public class ServiceMessageCodes
    {
        /// <summary>
        /// Codes are not contiguous. Casting an undefined int still succeeds, so check
        /// Enum.IsDefined first. authFailReasonCode is an int, but resultCode fields are text and
        /// must be parsed before comparing.
        /// </summary>
        public enum ResponseCode
        {
            OK = 0,					/* 정상 */
            ID_NOT_FOUND = 1,				/* ID가 없습니다. */
            INCORRECT_PASSWORD = 2,	/* 패쓰워드 맞지 않습니다. */
            MALFORMED_ID = 5,	/* ID not valid... ID가 이상함 */
            NOT_EXIST_ADDITIONAL_INO = 8, //	약국부가정보 관리 테이블에 약국고유번호가 없음
            NOT_FOUND_PRICE_PLAN = 101,   /* 없는 가격제 */
            ALL_SERVICE_LIMITED = 105,			/* 모든 서비스 예정되있음 만료 */
            NOT_FOUND_BUSINESS_REGISTER_NO = 200,	/*사업자등록번호가 없음*/
            NOT_MATCH_SVC_SUBS_AUTH = 201,	/*서비스-가입 인증 미일치*/
            NOTNULL_FIELD_VALUE_BLANK = 301, /* NULL 값 허용되지 않음*/
            EMAIL_NOT_VALID = 302,  /* 이매일 양식 맞지 않음*/
            ALREADY_EXISTING_ID = 303, //	이미 존재하는 약국계정
            NOT_FOUND_PHARMACY_INFO = 401, /* 없는 약국 */
            NOT_FOUND_ENVELOPE_INFO = 402, 	/* 없는 가이드 */
            TEMP_PWD_USE_ERROR = 808,		/* 임시번호 기간 경과 */
            NOT_DEFINE_ERROR = 909			/* 오류 설정하지 않음. 관련 로그 남음.*/
        }
    }
}
