/*
 * Reissue request with the serviceDay and serviceSequence pair, auth and customer blocks and
 * supplied-content summaries, using version "2.1". Its list field starts with a capital C, unlike
 * the one in ServiceUsageAuthRequest.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceReissueAuthRequest
    {
        public string version;
        public int serviceDay;
        public int serviceSequence;
        public ServiceAuthInfo serviceAuthInfo;
        public CustomerInfo customerInfo;
        public List<ContentSupplyHistorySummary> ContentSupplyHistorySummaryList;

        public ServiceReissueAuthRequest()
        {
            this.version = MessageVersion.MSG_VER_SVC_REAUTH_REQ; //DDTS리발행때는 2.1로 하자
        }
    }
}
