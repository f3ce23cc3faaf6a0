namespace Evdevio.Property
{
    /// <summary>
    /// HN 서버의 도메인을 이곳에서 변경하면 프로그램이 재기동 될 때 변경된 도메인에 의해 서비스가 이루어 진다.
    /// </summary>
    public class HNProperties
    {
        public static readonly string InterfaceProtocol = "https";

        public static readonly string SvcDomainName = "svc.hn-service.example";
        public static readonly string WebDomainName = "www.hn-service.example";


        public static readonly int ServiceInterfacePort = 443;
        public static readonly int WebInterfacePort = 443;


        public static readonly string ServiceContextName = "";
        public static readonly string WebContextName = "/pharm";

        public static readonly string WebDomainUrl = InterfaceProtocol + "://" + WebDomainName + ":" + WebInterfacePort;
        public static readonly string ServiceDomainUrl = InterfaceProtocol + "://" + SvcDomainName + ":" + ServiceInterfacePort;


        public static readonly string PharmServiceUrlContext = ServiceDomainUrl + ServiceContextName;
        public static readonly string PharmWebUrlContext = WebDomainUrl + WebContextName;

        #region 서비스관련 URL
        public static readonly string SerivceJoinAUthUrl = ServiceContextName + "/service2/join";

        public static readonly string SerivceUsageAuthUrl = ServiceContextName + "/service2/privacyauth";

        public static readonly string SerivceReissueAuthUrl = ServiceContextName + "/service2/privacyreauth";

        public static readonly string FindSupplyContentUrl = ServiceContextName + "/service2/supplyContent";

        public static readonly string SerivceContorlUrl = ServiceContextName + "/control/service";

        public static readonly string SerivceContorlStatusUrl = ServiceContextName + "/control/serviceStatus";

        public static readonly string SerivceHistorylUrl = ServiceContextName + "/select/contentHistory";

        public static readonly string DeleteSerivceHistorylUrl = ServiceContextName + "/delete/contentHistory";

        // report
        public static readonly string ReportUrl = ServiceContextName + "/report";

        public static readonly string ServiceResultReportUrl = ServiceContextName + "/report/serviceSupplyResult";
        public static readonly string ServiceErrorReportUrl = ServiceContextName + "/report/serviceError";
        public static readonly string ProgStatusReportUrl = ServiceContextName + "/report/programStatus";

        public static readonly string PharmSettingUploadtUrl = ServiceContextName + "/setting/upload";

        public static readonly string PharmSettingDownloadtUrl = ServiceContextName + "/setting/download";

        public static readonly string ClientProgramUpdateUrl = ServiceContextName + "/client/update";

        // 연동사와 HN 데이터 동기화 URL

        // 서비스 인증 (연동사 => HN)
        public static readonly string NorladorServiceAuthUrl = ServiceContextName + "/evreza/checksubs";

        // 약국정보 등록 (연동사 => HN)
        public static readonly string NorladorPhamacyInfoJoinUrl = ServiceContextName + "/evreza/createaccount";

        // 연동사 정보관리 아이디에 대한 유일성 체크 (연동사 => HN)
        public static readonly string NorladorCheckUniqueLoginIdUrl = ServiceContextName + "/evreza/checkidunique";

        // 서비스 ID의 복약설명서 리스트 가져오기 요청 (연동사 => HN)
        public static readonly string NorladorGuideEnvlFormatListUrl = ServiceContextName + "/evreza/envelopelist";

        // 서비스 ID의 복약설명서 포맷 등록/삭제 (연동사 => HN)
        public static readonly string NorladorUpdateGuideEnvlFormatUrl = ServiceContextName + "/evreza/phenvlupd";

        // 특정 컨텐츠에 대한 상세 정보 요청. (healthlife notice contents 키 사용)
        // 연동사는 기상정보에 대한 상세 정보를 요청 (데이터 트래픽 절감 방식)
        public static readonly string ContentsDetailInfoReqUrl = ServiceContextName + "/select/contentdetail";

        // 연동사로부터  서비스 ID 패스워드 변경 요청 | HN 웹과 연동을 위함
        public static readonly string NorladorChangePasswordUrl = ServiceContextName + "/evreza/changepwd";

        // 서비스 ID에 대한 기 제공 콘텐츠 정보 요청.
        public static readonly string ContentHistoryBatchReqUrl = ServiceContextName + "/select/batchcontenthist";

        #endregion

        #region 가입 및 개인정보 제공 동의 관련 URL

        // 서비스 가입 및 개인정보 수집 동의 화면 URL
        public static readonly string MemberAgreementUrl = WebDomainUrl + "/membership_agreement.html";

        // 서비스 가입 및 개인정보 수집 동의 화면 URL
        public static readonly string ServiceJoinAgreementUrl = WebDomainUrl + "/service_agreement.html";

        // 개인정보 사용/이용 동의 화면 URL
        public static readonly string PrivacyProtectionAgreementUrl = WebDomainUrl + "/personal_info_use_agreement.html";

        // 광고성 정보 제공 동의 화면 URL
        public static readonly string AdAgreementUrl = WebDomainUrl + "/ad_agreement.html";

        /// <summary>
        /// The appSettings key "serviceDomainUrl" points the programs at another service server (runs
        /// and tests: the stand-in on this machine); without it the fixed server is used.
        /// </summary>
        public static string GetServiceDomainUrl()
        {
            string configured = System.Configuration.ConfigurationManager.AppSettings["serviceDomainUrl"];
            return string.IsNullOrEmpty(configured) ? ServiceDomainUrl : configured;
        }

        #endregion

        #region 데이터 PC 관련 URL

        public static readonly string DataPcGetUrl = ServiceContextName + "/setting/get-datapc";
        public static readonly string DataPcUpdateUrl = ServiceContextName + "/setting/set-datapc";
        public static readonly string DataPcDeleteUrl = ServiceContextName + "/setting/del-datapc";
        #endregion

        #region 프린터 담당자 설정 URL

        public static readonly string SetPrintPharmacistUrl = ServiceContextName + "/setting/set-print-pharmacist";
        public static readonly string GetPrintPharmacistUrl = ServiceContextName + "/setting/get-print-pharmacist";
        #endregion
    }

}
