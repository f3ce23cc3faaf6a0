using System.Collections.Generic;
using Evdevio.Message.Service;

namespace Evdevio.Wizard
{
    /// <summary>
    /// 구독 관련 프로퍼티를 홀드하고 있다가 배치된 사용자 컨트롤에
    /// 넘겨주는 임시 홀더.
    /// </summary>
    public class InterimPropertiesHolder
    {
        /// <summary>
        /// 서비스 Id
        /// </summary>
        public int ServiceId { get; set; }

        /// <summary>
        /// 사업자 등록번호
        /// </summary>
        public string BusinessNo { get; set; }

        /// <summary>
        /// 임시 인증 번호
        /// </summary>
        public string TempAuthNo { get; set; }

        /// <summary>
        /// 약국 이름
        /// </summary>
        public string PharmName { get; set; }

        /// <summary>
        /// 약국 대표자 이름
        /// </summary>
        public string PharmOwnerName { get; set; }

        /// <summary>
        /// 계정 아이디
        /// </summary>
        public string LoginId { get; set; }
        
        /// <summary>
        /// 계정 암호
        /// </summary>
        public string LoginPassword { get; set; }

        /// <summary>
        /// string 형식의 서비스신청일
        /// </summary>
        public string ServiceApplyDate { get; set; }
        
        /// <summary>
        /// Starts as true for every new holder, and neither factory method nor SetSubsAuthRespInfo
        /// changes it, so only a caller that sets it explicitly makes it false.
        /// </summary>
        public bool IsNewConfig { get; set; } = true;
        
        /// <summary>
        /// 기존 사용자가 구독 설정을 다시할지 여부
        /// </summary>
        public bool UsedSubsFlag { get; set; }
                
        /// <summary>
        /// 약값제 요금제 코드
        /// </summary>
        public string PricePlanCode { get; set; }

        /// <summary>
        /// 약값제 요금제 이름
        /// </summary>
        public string PricePlanName { get; set; }

        /// <summary>
        /// 약값제 요금제 설명
        /// </summary>
        public string PricePlanDesc { get; set; }

        /// <summary>
        /// 약국 전화번호
        /// </summary>
        public string PharmTelNo { get; set; }

        /// <summary>
        /// 약국 우편번호
        /// </summary>
        public string PharmZipCode { get; set; }

        /// <summary>
        /// 약국 주소
        /// </summary>
        public string PharmAddr { get; set; }

        /// <summary>
        /// 약국 프로그램 이름
        /// </summary>
        public string PharmProgName { get; set; }

        /// <summary>
        /// 이미 조제팩에 가입 되어있는지 여부
        /// </summary>
        public bool AlreadyJoinedFlag { get; set; }

        /// <summary>
        /// 제휴사 고객인지 아닌지 여부
        /// </summary>
        public bool IsNorladorCustomer { get; set; }

        /// <summary>
        /// 약값제 요금제 적용제품 정보
        /// </summary>
        public List<PricePlanProduct> PricePlanProductList { get; set; }

        /// <summary>
        /// 서비스 적용제품 정보
        /// </summary>
        public List<PricePlanProduct> EvdevioProductList { get; set; }

        /// <summary>
        /// 약봉투 출력 방식
        /// </summary>
        public string DtsEnvlServiceWay { get; set; }

        /// <summary>
        /// 광고 수신 여부 체크 표시
        /// </summary>
        public bool IsAdAgree { get; set; }

        /// <summary>
        /// 서비스 개통 영업사원
        /// </summary>
        public string ServiceSalesCompany { get; set; }

        /// <summary>
        /// 이미 서비스 가입 상태인 경우 제휴사 서버에 요청하여 얻어진 정보를 
        /// 홀더에 담는 기능의 생성자.
        /// </summary>
        /// <param name="response">서비스 가입 여부 조회에 대한 응답 객체</param>
        public static InterimPropertiesHolder CreateInstance(NorladorSubscriptionResponse response)
        {
            // Builds the holder for a pharmacy that is already subscribed. The Equals calls on
            // joinedYn and usedsubsYn throw if the response leaves either one null, and only an
            // exact "Y" counts as true.
            var ret = new InterimPropertiesHolder
            {
                ServiceId = response.serviceId,
                LoginId = response.ownerId,
                PharmName = response.pharmName,
                BusinessNo = response.businessRegisterNo,
                ServiceApplyDate = response.serviceApplyDate,
                AlreadyJoinedFlag = response.joinedYn.Equals("Y"),
                PharmOwnerName = response.pharmOwnerName,
                PharmAddr = response.pharmAddr,
                PharmZipCode = response.pharmZipCode,
                UsedSubsFlag = response.usedsubsYn.Equals("Y"),
                PharmTelNo = response.pharmTelNo,
                PharmProgName = response.pharmProgramName,
                PricePlanName = response.pricePlanName,
                PricePlanDesc = response.pricePlanDesc,
                ServiceSalesCompany = response.businessCompanyName
            };
            // Sets the same value the initializer already assigned from joinedYn, so a change to
            // that rule has to be made in both places.
            ret.AlreadyJoinedFlag = (response.joinedYn.Equals("Y") ? true : false);
            // The product lists are assigned by reference, so the holder and the response share
            // the same List objects.
            ret.PricePlanProductList = response.pricePlanProductList;
            ret.EvdevioProductList = response.evdevioProductList;
            ret.DtsEnvlServiceWay = response.dtsEnvlServiceWay;
            // Only this factory sets the affiliate-customer flag. Holders built from an auth
            // response keep the default false.
            ret.IsNorladorCustomer = true;
            return ret;
        }

        /// <summary>
        /// 신규 가입 단계에서 서비스 정보 등록(인증단계)에 대한 응답으로부터
        /// 다음 단계로 넘겨줄 특성으로 홀더를 생성한다.
        /// </summary>
        /// <param name="response">인증 단계 응답 객체</param>
        /// <returns>다음 단계에 넘겨야할 프로퍼티를 가지는 객체</returns>
        public static InterimPropertiesHolder CreateInstance(SubscriptionAuthResponse response)
        {
            // Builds the holder from the new-subscription auth response. AlreadyJoinedFlag is
            // forced to true here whatever the response contains, and LoginId, BusinessNo and the
            // address fields stay null.
            InterimPropertiesHolder ret = new InterimPropertiesHolder
            {
                ServiceId = response.serviceId,
                PharmName = response.pharmacyName,
                ServiceApplyDate = response.pricePlanApplyDate,
                PricePlanCode = response.pricePlanCode,
                PricePlanName = response.pricePlanName,
                PricePlanDesc = response.pricePlanDesc,
                PricePlanProductList = response.pricePlanProductList,
                EvdevioProductList = response.evdevioProductList,
                DtsEnvlServiceWay = response.dtsEnvlServiceWay,
                AlreadyJoinedFlag = true
            };
            // Repeats assignments that the initializer above already made, so the result is the
            // same with or without these lines.
            ret.PricePlanProductList = response.pricePlanProductList;
            ret.EvdevioProductList = response.evdevioProductList;
            ret.DtsEnvlServiceWay = response.dtsEnvlServiceWay;
            return ret;
        }

        /// <summary>
        /// info 홀더의 프롭테이셀들에 정보 이전 작업 수행
        /// </summary>
        public void SetSubsAuthRespInfo(SubscriptionAuthResponse response)
        {
            // Updates only the service id, pharmacy name, product lists and envelope print mode on
            // an existing holder. Price plan, apply date and every flag keep their current values.
            ServiceId = response.serviceId;
            PharmName = response.pharmacyName;
            PricePlanProductList = response.pricePlanProductList;
            EvdevioProductList = response.evdevioProductList;
            DtsEnvlServiceWay = response.dtsEnvlServiceWay;
        }
    }
}
