using Evdevio.Types;

namespace Evdevio.Message.Service
{
    /// <summary>
    /// Used by both settings upload and download. mainDataPc and subDataPc can be null.
    /// availableServices is an array, whereas ServiceAuthInfo uses a List.
    /// </summary>
    public class PharmServiceSetting
    {
        public string[] availableServices;
        public string printPaperSize;
        public string printerName;
        public string printOutputType; //미리보기, 출력
        public string singlePagePrinting; //한페이지 인쇄여부
        public int serviceRecordStoreDays; //재출력정보제공기간
        public int noticeRecordStoreDays; //알림정보제공기간"
        public DataPcInfo mainDataPc; //메인조제기기정보
        public DataPcInfo subDataPc; //보조조제기기정보
        public string lastUpdatePcName; //최종갱신단말기명
        public string lastUpdateTime; //최종갱신일시
        public bool serviceLimitUnnotice; //서비스제한무고지인지
        public bool dtsEnvlVerticalPrint; //DTS안내봉투 가로/세로 출력방식
        public bool dtsEnvlImagePrinting; //DTS안내봉투 배경이미지 표시여부
        public bool showPharmacistNameFlag; //약사이름 출력 여부
        /// <summary>
        /// Enum field; the other print switches here are plain bools.
        /// </summary>
        public NameSourceTypes pharmacistNameFrom; //약사이름 출처
    }
}
