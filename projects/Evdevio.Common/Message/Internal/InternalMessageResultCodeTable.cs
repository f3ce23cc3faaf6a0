/*
 * Builds result code strings as a prefix followed by a four-digit zero-padded number, and maps
 * result codes to Korean descriptions.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Internal
{
    public class InternalMessageResultCodeTable
    {
        public const int ResultCodePrefixLen = 3;
        public const int ResultCodeSuffixLen = 4;
        public const string ResultCodePrefixCustomer = "CUS";
        public const string ResultCodePrefixContents = "CNTN";

        public enum ResultCode
        {
            SUCCESS = 1,
            NOT_FOUNT = 404,
            INTERNAL_SERVER_ERROR = 500, // 오류메시지 없이
            /// <summary>
            /// DATA_NOT_FOUND equals NOT_FOUNT (404) and ETC_ERROR equals INTERNAL_SERVER_ERROR
            /// (500), so they hit the same description entries.
            /// </summary>
            DATA_NOT_FOUND = NOT_FOUNT,
            ETC_ERROR = INTERNAL_SERVER_ERROR,
        }

        public static Dictionary<string, string> ResultCodePrefixTable = new Dictionary<string, string>(){
            {ResultCodePrefixCustomer,"환자"},
            {ResultCodePrefixContents, "컨텐츠"}
        };
        public static Dictionary<ResultCode, string> ResultCodeDescTable = new Dictionary<ResultCode, string>(){
            {ResultCode.SUCCESS,"성공"},
            {ResultCode.NOT_FOUNT,"찾을 수 없습니다."},
            {ResultCode.INTERNAL_SERVER_ERROR,"요청 처리중에 프로그램에 에러가 발생하였습니다."},
        };

        public static string GetResultCodeDesc(ResultCode resultCode)
        {
            // Only the three distinct enum values have entries; any other cast integer throws
            // KeyNotFoundException.
            return ResultCodeDescTable[resultCode];
        }

        public static string GetResultCode(string codePrefix, ResultCode resultCode)
        {
            // Example: ("CUS", NOT_FOUNT) gives "CUS0404", and ("CNTN", SUCCESS) gives "CNTN0001".
            // The D4 format pads to at least four digits, so a value above 9999 prints more.
            return codePrefix + ( ( int )resultCode ).ToString( "D" + ResultCodeSuffixLen );
        }
    }
}
