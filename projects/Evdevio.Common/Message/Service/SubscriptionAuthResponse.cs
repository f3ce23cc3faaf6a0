using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    /// <summary>
    /// Both product lists use PricePlanProduct, and either can be null or empty on its own.
    /// </summary>
    public class SubscriptionAuthResponse
    {
        public string version; //{ "version": "2.0", 
        public string result;// "result": "00", 
        public string resultCode;//  "resultCode": null,
        public string resultDesc;// "resultDesc": null, 

        //5.16 통합서버용
        public int serviceId;
        public string pharmacyName;
        /// <summary>
        /// pricePlanCode is text.
        /// </summary>
        public string pricePlanCode;
        public string pricePlanName;
        public string pricePlanDesc;
        public string pricePlanApplyDate; // yyyy-MM-dd or empty;
        public List<PricePlanProduct> pricePlanProductList;

        //5.4 파마브레인 자체 청약서버 상품
        public List<PricePlanProduct> evdevioProductList;

        public string dtsEnvlServiceWay; //저비용형, 고품질형만 null이 아님  
    }
}
