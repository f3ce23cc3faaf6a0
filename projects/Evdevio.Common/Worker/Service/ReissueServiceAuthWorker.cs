/*
 * Sends a request to reissue the service usage authorization for the day and sequence held in
 * ServiceProcessResult. A refusal from the server or a transport failure becomes a failed
 * PharmServiceResult and a PharmServiceException. The request reuses serviceAuthInfo and
 * customerInfo from ServiceProcessResult.ServiceUsageAuthRequest and the stored content supply
 * history, so these must be filled before DoWork runs. The response is kept in
 * ServiceUsageAuthResponse before its result is checked, so later steps see it even after a
 * refusal.
 */
using System;
using System.Threading.Tasks;
using Evdevio.Config;
using Evdevio.Exception;
using Evdevio.Global;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using slf4net;

namespace Evdevio.Worker.Service
{
    internal class ReissueServiceAuthWorker : AbstractServiceWorker
    {
        #region Static fields
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceAuthWorker));

        #endregion

        /// <summary>
        /// The agent used for sending; DoWork assigns a new agent before each send, so an agent set
        /// from outside before DoWork is not the one that sends.
        /// </summary>
        internal PharmHttpAgent PharmHttpAgent { get; set; }

        internal ReissueServiceAuthWorker(ref ServiceRequestArgument serviceRequestArgument,
                                          ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {

            PharmHttpAgent = new PharmHttpAgent();
        }

        protected override void DoWork()
        {

            // ServiceDay and ServiceSequence are read from ServiceProcessResult, not from the
            // request argument, so they must be set there before this worker runs.
            var request = new ServiceReissueAuthRequest();
            request.serviceDay = ServiceProcessResult.ServiceDay;
            request.serviceSequence = ServiceProcessResult.ServiceSequence;
            request.serviceAuthInfo = ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo;
            request.customerInfo = ServiceProcessResult.ServiceUsageAuthRequest.customerInfo;

            request.ContentSupplyHistorySummaryList = ServiceProcessResult.ContentSupplyHistorySummary;
            // Both print settings are read from the service setting at send time, so a
            // configuration change takes effect on the next reissue.
            request.serviceAuthInfo.singlePagePrintFlag =
                HNConfigManager.Instance.GetServiceSetting().SinglePagePrinting;
            request.serviceAuthInfo.printPaperType = HNConfigManager.Instance.GetServiceSetting().PrintOutputType;

            try
            {
                // Stamped before the call, so it records when the request was sent, not when the
                // answer arrived.
                ServiceProcessResult.ServiceAuthRequestTime = DateTime.Now;
                PharmHttpAgent = new PharmHttpAgent();
                var response = PharmHttpAgent.SendServiceReUsageAuthRequest(request);
                ServiceProcessResult.ServiceUsageAuthResponse = response;

                // On refusal the result keeps the server's own reason code and description, unlike
                // ServiceAuthWorker, which reports a fixed client code.
                if (response.authResult.Equals("F"))
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = response.authFailReasonCode;
                    ServiceProcessResult.PharmServiceResult.reasonDescription = response.authFailReasonDesc;
                    var errorMessage = string.Format("[서비스인증요청실패]서비스사용자={0}, 실패코드={1}, 실패사유={2}, 서비스일련번호:{3}",
                                                     ServiceProcessResult.Customer.MaskedName,
                                                     response.authFailReasonCode,
                                                     response.authFailReasonDesc,
                                                     ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.
                                                         serviceId);
                    _logger.Debug(errorMessage);
                    throw new PharmServiceException(ServiceProcessResult.PharmServiceResult, "서비스인증요청실패",
                                                    new System.Exception(errorMessage));
                }
            }
            catch (PharmWebException pe)
            {
                // The failure is sorted by its inner exception: WebException maps to communication
                // failure, TaskCanceledException to timeout, and any other cause to unknown; every
                // branch then rethrows as PharmServiceException carrying the original inner
                // exception.
                if (pe.InnerException is System.Net.WebException)
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)PharmacyResultCode.PC_ERR_10_COMMUNICATION_FAILURE;
                    ServiceProcessResult.PharmServiceResult.reasonDescription = ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.PC_ERR_10_COMMUNICATION_FAILURE);
                }
                else if (pe.InnerException is TaskCanceledException) //timeout exception
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)PharmacyResultCode.PC_ERR_13_TIMEOUT;
                    ServiceProcessResult.PharmServiceResult.reasonDescription = ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.PC_ERR_13_TIMEOUT);
                }
                else
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)PharmacyResultCode.PC_ERR_00_UNKNOWN;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.PC_ERR_00_UNKNOWN);
                }

                throw new PharmServiceException(ServiceProcessResult.PharmServiceResult, "서비스요청실패",
                                                pe.InnerException);
            }
        }
    }
}
