/*
 * Main authorisation request combining credentials, customer, prescription and already-supplied
 * content summaries, using version "2.1" from MSG_VER_SVC_AUTH_REQ. The top-level uniqueKey is
 * separate from prescriptionInfo.uniqueKey.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceUsageAuthRequest
    {
        public string version;
        public string uniqueKey;
        public ServiceAuthInfo serviceAuthInfo;
        public CustomerInfo customerInfo;
        public PrescriptionInfo prescriptionInfo;
        public List<ContentSupplyHistorySummary> contentSupplyHistorySummaryList;

        public ServiceUsageAuthRequest()
        {
            this.version = MessageVersion.MSG_VER_SVC_AUTH_REQ;
        }
    }
}
