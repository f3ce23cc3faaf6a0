namespace Evdevio.Global
{
    /// <summary>
    /// Code ranges are 0 for success, 10-99 for server errors, 100-199 for client request errors
    /// and 200-299 for local processing such as file saving or printing. New codes belong in the
    /// matching range.
    /// </summary>
    public enum ServiceResultCode
    {
        // 0 = success
        
	    UNKNOWN_CRITICAL_FAIL = -1,	// 알 수 없는 이유로 서비스 제공에 실패하였습니다.
	    
	    SUCCESS              =  0,
	    
	    // 10~99 = server error.
	    SERVER_CONN_FAIL     = 10,	// 서버 연결실패
	    SERVER_INTERNAL_ERROR= 11,	// 서버 내부 오류로 실패하였습니다.
	    SERVER_RESPONSE_ERROR= 12,	// 서버 응답결과를 해석할 수 없어 실패하였습니다.
	    SERVER_TIMEOUT_ERROR = 13,	// 서버 처리시간 초과로 실패하였습니다.
	    
	    UNKNOWN_SERVER_ERROR = 99,	// 알 수 없는 서버 오류로 실패하였습니다.
	    
	    // 100~199 = client error.
        // 200~299 = client process error.

	    CLIENT_REQUEST_PARAM_ERROR = 100,	// 요청 값이 규격에 맞지 않거나, 잘못된 값이 포함되어 전송 실패
	    AUTH_FAIL_ERROR = 101,				// 서비스 인증에 실패하였습니다. 서비스 인증정보를 확인하여 주십시오.
	    INSUFFICIENT_AUTH_INFO = 102,		// 서비스처리에 필요한 인증정보를 찾을 수 없습니다. 인증정보를 설정하여 주십시오.
	    
	    ALL_SERVICE_LIMITED = 105,	// 일시정지 또는 환자 서비스 제한으로 모든 서비스 제공이 제한되어 있습니다.
	    
	    REISSUED_CANCELLED = 106,	// 동일 처방전 서비스 재요청처리가 취소되었습니다.

	    UNKNOWN_SERVICE_ERROR = 199,		// 알 수 없는 원인으로 서비스 제공에 실패하였습니다.
	    
	    FILE_STORE_FAIL_ERROR = 200,		// 파일을 저장할 수 없습니다. 저장 권한이 없거나, 디스크가 꽉 찼습니다.
	    FILE_PRINT_FAIL_ERROR = 201,	// 프린터에 인쇄요청을 하였으나, 인쇄에 실패하였습니다.

	    // The same codes under the names the service workers use.
	    SUCCEEDED = SUCCESS,
	    REQUEST_SVR_ERROR = SERVER_CONN_FAIL,
	    PC_ERR_10_COMMUNICATION_FAILURE = SERVER_CONN_FAIL,
	    RESPONSE_TIMEOUT_ERROR = SERVER_TIMEOUT_ERROR,
	    PC_ERR_13_TIMEOUT = SERVER_TIMEOUT_ERROR,
	    UNKNOWN_ERROR = UNKNOWN_SERVER_ERROR,
	    PC_ERR_00_UNKNOWN = UNKNOWN_SERVER_ERROR,
	    INVALID_ARGUMENT = CLIENT_REQUEST_PARAM_ERROR,
	    REQUEST_VALUE_ERROR = CLIENT_REQUEST_PARAM_ERROR,
	    PC_ERR_01_AUTH_FAIL = AUTH_FAIL_ERROR,
	    JSON_INVALID_OPERATION = INSUFFICIENT_AUTH_INFO,
	    DUPL_REQEST_CANCEL = REISSUED_CANCELLED,
	    UNKNOW_ERROR = UNKNOWN_SERVICE_ERROR,
    }
    
    public class ServiceResultDescription
    {
        /// <summary>
        /// Returns the Korean text shown to users. Any value not listed, such as an integer 50 cast
        /// to the enum, gives null, so callers must handle null.
        /// </summary>
        public static string GetServiceResultDescription(ServiceResultCode code)
        {
            switch (code)
            {
            case ServiceResultCode.UNKNOWN_CRITICAL_FAIL :
                return "알 수 없는 이유로 서비스 제공에 실패하였습니다.";
            case ServiceResultCode.SUCCESS :
                return "SUCCESS(NO ERROR)";

            case ServiceResultCode.SERVER_CONN_FAIL :
                return "팜브레인 서비스 서버와 연결할 수 없습니다. 담당자에게 문의하여 주십시오.";
            case ServiceResultCode.SERVER_INTERNAL_ERROR :
                return "팜브레인 서비스 서버 내부에 에러가 발생하였습니다.";
            case ServiceResultCode.SERVER_RESPONSE_ERROR :
                return "팜브레인 서비스 서버가 정상적인 응답을 하지 않았습니다.";
            case ServiceResultCode.SERVER_TIMEOUT_ERROR :
                return "팜브레인 서비스 서버 요청이 타임아웃이 발생하였습니다.";

            case ServiceResultCode.UNKNOWN_SERVER_ERROR :
                return "알 수 없는 팜브레인 서비스 서버에러로 서비스 제공에 실패하였습니다.";

            // This text also covers a malformed Korean drug name, which is wider than the enum
            // comment.
            case ServiceResultCode.CLIENT_REQUEST_PARAM_ERROR :
                return "요청 값이 규격에 맞지 않거나, 잘못된 값이 포함되거나 또는 약품명 한글이 정상적이지 않습니다.";
            case ServiceResultCode.AUTH_FAIL_ERROR :
                return "서비스 인증에 실패하였습니다. 서비스 인증정보를 확인하여 주십시오.";
            case ServiceResultCode.INSUFFICIENT_AUTH_INFO :
                return "서비스처리에 필요한 인증정보를 찾을 수 없습니다. 인증정보를 설정해주세요.";
            case ServiceResultCode.ALL_SERVICE_LIMITED :
                return "일시정지 또는 환자 서비스 제한으로 모든 서비스 제공이 제한되어 있습니다.";
            case ServiceResultCode.REISSUED_CANCELLED :
                return "동일 처방전 서비스 재요청처리가 취소되었습니다.";
            case ServiceResultCode.UNKNOWN_SERVICE_ERROR :
                return "알 수 없는 원인으로 서비스 제공에 실패하였습니다.";

            case ServiceResultCode.FILE_STORE_FAIL_ERROR :
                return "파일을 저장할 수 없습니다. 저장 권한이 없거나, 디스크가 꽉 찼습니다.";
            case ServiceResultCode.FILE_PRINT_FAIL_ERROR :
                return "프린터에 인쇄요청을 하였으나, 인쇄에 실패하였습니다.";
            default :
                return null;
            }
        }
    }
}
