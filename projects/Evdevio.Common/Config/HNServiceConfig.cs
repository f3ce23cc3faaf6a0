using Evdevio.Message.Service;
using Evdevio.Types;
using System.Collections.Generic;

namespace Evdevio.Config
{
    /// <summary>
    /// The fields are readonly, so any change means building a new instance and passing it to
    /// HNConfigManager.UpdateAll.
    /// </summary>
    public class HNServiceConfig
    {

        public readonly HNSubscriptionInfo HNSubscriptionInfo;
        //실행중인 PharmFC에서만 사용가능. 서버통신해서 가져올 수 있지만 없을 경우 사용에 문제가 있어서 서비스 실행 시점에 생성하여 넣어주어 있는 값을 사용하도록 함.
        public readonly List<PricePlanProduct> EvdevioProductList;
        public readonly HNServiceSetting HNServiceSetting;

        /// <summary>
        /// Parameterless constructor so that JavaScriptSerializer can create the object while
        /// deserializing.
        /// </summary>
        public HNServiceConfig() { }

        public HNServiceConfig(HNSubscriptionInfo hnSubscriptionInfo, HNServiceSetting hnServiceSetting, List<PricePlanProduct> evdevioProductList)
        {
            this.HNSubscriptionInfo = hnSubscriptionInfo;
            this.HNServiceSetting = hnServiceSetting;
            this.EvdevioProductList = evdevioProductList;
        }
    }
}
