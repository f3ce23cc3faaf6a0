/*
 * Asks the server for the status of controlled services and keeps the answer in a shared list.
 * GetServiceStatusFromServer builds a request from the subscription settings, decrypting the
 * stored password with the login and service IDs. It stores the returned items only when the
 * result is "S" and stores null for any other result. isServiceHolded and GetHoldingService each
 * send a fresh request and then scan the items for the "STOP" operation. GetHoldingService also
 * keeps only the service types that match the locally available services.
 */
using Evdevio.Config;
using Evdevio.Encrypt;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using slf4net;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Evdevio.Common
{
    class ServiceControlManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceControlManager));
        
        /// <summary>
        /// Holds the last list from the server; it is null after a non-"S" result and keeps its
        /// earlier value when a request throws.
        /// </summary>
        public List<ServiceControlItem> currentServiceStatusList { get; set; }

        public bool isServiceHolded()
        {
            bool status = false;

            List<ServiceControlItem> serviceControlItemList = GetServiceStatusFromServer();
            
            if (serviceControlItemList != null)
            {
                foreach (var item in serviceControlItemList)
                {
                    // Any STOP item counts here, whatever its service type.
                    if (item.operation.Equals("STOP"))
                    {
                        status = true;
                        break;
                    }
                }
            }
            return status;
        }

        public List<ServiceControlItem> GetServiceStatusFromServer()
        {
            try
            {
                PharmHttpAgent httpAgent = new PharmHttpAgent();

                ServiceControlStatusRequest serviceControlStatusRequest = new ServiceControlStatusRequest();


                // int.Parse throws on a non-numeric ServiceId; the catch below then returns the
                // list left from an earlier call.
                serviceControlStatusRequest.serviceId = int.Parse(
                                                HNConfigManager.Instance
                                                .GetSubscriptionInfo()
                                                .ServiceId);

                serviceControlStatusRequest.servicePassword = PasswordEncryptor.DecryptPassword(
                    HNConfigManager.Instance.GetSubscriptionInfo().LoginId
                    , HNConfigManager.Instance.GetSubscriptionInfo().ServiceId
                    , HNConfigManager.Instance.GetSubscriptionInfo().LoginPassword);

                ServiceControlStatusResponse serviceControlStatusResponse
                    = httpAgent.SendServiceControlStatusRequest(serviceControlStatusRequest);

                if (serviceControlStatusResponse.result.Equals("S"))
                {
                    currentServiceStatusList = serviceControlStatusResponse.serviceControlItemList;
                }
                else
                {
                    currentServiceStatusList = null;
                }

            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[Method]btnRequest_Click");
            }

            // Returned even after an exception, so callers may get a stale list or null.
            return currentServiceStatusList;
        }


        public String[] GetHoldingService()
        {
            List<ServiceControlItem> serviceControlItemList = GetServiceStatusFromServer();

            if (serviceControlItemList == null)
            {
                // null means the status is unknown, unlike an empty array, which means none of the
                // available services is stopped.
                return null;
            }

            String[] myServices = HNConfigManager.Instance.GetServiceSetting().AvailableServices;

            List<String> holdingServices = new List<string>();


            foreach (var item in serviceControlItemList)
            {
                // Substring match: a serviceType of "DTS_A4" matches an available entry "DTS_A4"
                // or "DTS", but not "HNS_A4".
                if (item.operation.Equals("STOP") &&  myServices.Any(item.serviceType.Contains) )
                {
                    holdingServices.Add(item.serviceType);
                }
            }

            return holdingServices.ToArray();
        }
    }
}
