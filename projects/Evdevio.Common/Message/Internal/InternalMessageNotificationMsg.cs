/*
 * Notice body read for RPT-PHM-NTC and RPT-SVC-ERR, plus six notice type codes and a lookup of
 * their Korean labels.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Internal
{
    public class PharmInternalNoticeMsg
    {
        public string NoticeTime { get; set; }
        public string NoticeType { get; set; }
        public string NoticeTitle{ get; set; }
        public string NoticeContent{ get; set; }
        public string NoticeAppendix { get; set; }
    }

    public class PharmInternalNoticeType
    {
        public const string NTC_TP_CUS = "CUS";
        public const string NTC_TP_DOC = "DOC";
        public const string NTC_TP_SVC = "SVC";
        public const string NTC_TP_HLD = "HLD";
        public const string NTC_TP_ERR = "ERR";
        public const string NTC_TP_DBH = "DBH";

        /// <summary>
        /// Keyed by the six NTC_TP codes; indexing with any other code throws KeyNotFoundException.
        /// It is public, mutable static state shared by every caller.
        /// </summary>
        public static Dictionary<string, string> NoticeNames = new Dictionary<string,string>(){
            {NTC_TP_CUS,"환자서비스제공 설정변경"},
            {NTC_TP_DOC,"의사서비스제공 설정변경"},
            {NTC_TP_SVC,"헬스네비서비스 설정변경"},
            {NTC_TP_HLD,"헬스네비서비스 일시정지 설정/해제"},
            {NTC_TP_ERR,"헬스네비서비스 오류"},
            {NTC_TP_DBH,"데이터 PC 변경"}
        };
    }
}
