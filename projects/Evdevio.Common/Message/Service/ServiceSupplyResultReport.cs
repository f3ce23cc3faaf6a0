/*
 * Reports how each service was supplied, with version "2.1" despite the "2.0" sample in the field
 * note. serviceDay is an int in the sample's eight-digit day form. serviceSupplyResult starts
 * null, so the caller must create it before adding entries.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceSupplyResultReport
    {
        public string version; //"version": "2.0"
        public int serviceId;  //"serviceId": 250,
        public int serviceDay; //"serviceDay": 20150708,
        public int serviceSequence;     //"serviceSequence": 1433
        public string serviceUsageAuthHashKey;
        public string serviceAuthRequestTime;
        public string serviceSupplyRequestTime;
        public int serviceProcessTime;
        public List<ServiceSupplyResult> serviceSupplyResult;

        public ServiceSupplyResultReport()
        {
            this.version = MessageVersion.MSG_VER_SVC_SUPL_RESULT_RPT;
        }
    }
}
