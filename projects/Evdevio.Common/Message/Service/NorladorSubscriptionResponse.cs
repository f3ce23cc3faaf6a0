using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class NorladorSubscriptionResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;

        public string businessRegisterNo;
        public string pharmName;
        public string pharmOwnerName;
        public string serviceApplyDate; //"serviceApplyDate": "2017-07-04 00:00:00", 
        /// <summary>
        /// A Y/N string, not bool.
        /// </summary>
        public string usedsubsYn; //"usedsubsYn": "Y", 
        public string ownerId;
        public string pricePlanName;
        public string pricePlanDesc; // 가격제설명
        public string businessCompanyName;
        public string pharmTelNo;
        public string pharmZipCode;
        public string pharmAddr;
        public string pharmProgramName; ////파마브레인 프로그램 아이디 (PB-X501)

        /// <summary>
        /// Can be null, as the sample shows; check for null before comparing to Y.
        /// </summary>
        public string joinedYn; //"joinedYn": null; subscSts == "Y" or "A" ? "Y", 
        //5.16 통합서버 응답전문 추가 항목들
        public int serviceId; // "serviceId": -1,				  -- 통합서버 -1, -- 청약서버(서비스 전화번호 부여번호)
        /// <summary>
        /// Held as text, though the sample shows a number.
        /// </summary>
        public string pricePlanCode; // "pricePlanCode": 1, 
        /// <summary>
        /// Can carry fractional seconds, unlike the yyyy-MM-dd times elsewhere.
        /// </summary>
        public string pricePlanApplyDate; // "pricePlanApplyDate": "2017-07-05 18:11:14.351", 
        public List<PricePlanProduct> pricePlanProductList; // "pricePlanProductList": [ 

        //5.4 파마브레인 자체 청약서버 상품
        public List<PricePlanProduct> evdevioProductList;

        public string dtsEnvlServiceWay; //저비용형, 고품질형만 null이 아님  
    }
}
