/*
 * One service to supply, with its URL and output method and free-form name and value pairs in
 * ServiceSupplyOption; listed in ServiceUsageAuthResponse.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ServiceSupplyInfo
    {
        public string serviceType;
        public string serviceUrl;
        public string outputMethod;

        public List<ServiceSupplyOption> serviceSupplyOptions;
    }

    public class ServiceSupplyOption 
    {
        public string optionName;
        public string optionValue;
    }
}
