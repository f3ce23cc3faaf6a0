/*
 * Sends the service usage authorization request for a customer's prescription and turns a refusal
 * or a transport failure into a failed PharmServiceResult and a PharmServiceException. Before
 * sending, it stamps the request held in ServiceProcessResult with three things: a SHA-256 key
 * built from prescription, doctor and customer fields, the print settings from configuration, and
 * the direct print flag that ProvidingServiceTypeDecider sets. That step and
 * ServiceDataConverter's fill-in of the request therefore have to run first. The response is
 * stored in ServiceUsageAuthResponse before its result is checked.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Evdevio.Config;
using Evdevio.Encrypt;
using Evdevio.Exception;
using Evdevio.Global;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using slf4net;

namespace Evdevio.Worker.Service
{
    internal class ServiceAuthWorker : AbstractServiceWorker
    {
        #region Static fields
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof (ServiceAuthWorker));

        #endregion

        /// <summary>
        /// The agent used for sending; it is assigned a new agent on every DoWork call, and the
        /// constructor leaves it unset.
        /// </summary>
        internal PharmHttpAgent PharmHttpAgent { get; set; }

        internal ServiceAuthWorker(ref ServiceRequestArgument serviceRequestArgument,
                                   ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {
        }

        protected override void DoWork()
        {
            _logger.Info("[DoWork] {0}님 제공 서비스 인증요청 시작", ServiceProcessResult.Customer.MaskedName);

            var request = ServiceProcessResult.ServiceUsageAuthRequest;

            var identifierValues = new StringBuilder();
            // The hash input joins six values with hyphens. For example, issue number P1, hospital
            // code H1, license D1, name N, birth date B and disease code C give "P1-H1-D1-N-B-C".
            // The same prescription for the same person yields the same key, and a change in any
            // one value yields a different one.
            identifierValues.Append(ServiceRequestArgument.Prescription.prescriptionIssueNo).Append("-").
                Append(ServiceProcessResult.Doctor.HospitalOrgCode).Append("-").
                Append(ServiceProcessResult.Doctor.DoctorLicenseNo).Append("-").
                Append(ServiceProcessResult.Customer.Name).Append("-").
                Append(ServiceProcessResult.Customer.BirthDate).Append("-").
                Append(ServiceRequestArgument.Prescription.diseaseCode);

            request.uniqueKey = HashKeyGenerator.GenerateSHA256HashKey(identifierValues.ToString());

            request.serviceAuthInfo.singlePagePrintFlag = HNConfigManager.Instance.GetServiceSetting().SinglePagePrinting;
            request.serviceAuthInfo.printPaperType = HNConfigManager.Instance.GetServiceSetting().PrintOutputType;

            // ProvidingServiceTypeDecider sets DtsEnvlDirectPrint only when the prescription
            // version is present and compares ordinally at or above "3.0", so a missing or older
            // version sends "N".
            if (ServiceProcessResult.DtsEnvlDirectPrint)
            {
                request.serviceAuthInfo.dtsDirectPrintFlag = "Y";
            }
            else
            {
                request.serviceAuthInfo.dtsDirectPrintFlag = "N";
            }

            try
            {
                // Stamped before the call, so it records when the request was sent rather than
                // when the answer came back.
                ServiceProcessResult.ServiceAuthRequestTime = DateTime.Now;
                PharmHttpAgent = new PharmHttpAgent();
                var response = PharmHttpAgent.SendServiceUsageAuthRequest(request);
                ServiceProcessResult.ServiceUsageAuthResponse = response;

                _logger.Info("[DoWork] {0}님 서비스 인증 응답 결과: {1}, {2}, {3}, {4}, {5}, {6}",
                    ServiceProcessResult.Customer.MaskedName,
                    response.authResult,
                    response.authFailReasonDesc,
                    response.clinicConfirmFlag,
                    response.contentSelectionFlag,
                    response.serviceDay,
                    response.serviceSequence);

                // A refusal always reports the fixed auth failure code and its description; the
                // server's own code and reason appear only in the inner exception message.
                if (response.authResult.Equals("F"))
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int) PharmacyResultCode.PC_ERR_01_AUTH_FAIL;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.PC_ERR_01_AUTH_FAIL);
                    // The message keeps no part of the password.
                    var errorMessage =
                        String.Format(
                            @"[서비스인증요청실패]서비스사용자={0}, 실패코드={1}, 실패사유={2}, 서비스일련번호:{3}, 인증암호:****",
                            ServiceProcessResult.Customer.MaskedName,
                            response.authFailReasonCode,
                            response.authFailReasonDesc,
                            ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.serviceId);
                    throw new PharmServiceException(ServiceProcessResult.PharmServiceResult, "서비스인증요청실패",
                                                    new System.Exception(errorMessage));
                }
            }
            catch (PharmWebException pe)
            {
                // The transport failure is classified by its inner exception: WebException maps to
                // communication failure, TaskCanceledException to timeout, and anything else to
                // unknown. The result is then rethrown as PharmServiceException with the original
                // inner exception.
                if (pe.InnerException is System.Net.WebException)
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode =
                        (int)PharmacyResultCode.PC_ERR_10_COMMUNICATION_FAILURE;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(
                            ServiceResultCode.PC_ERR_10_COMMUNICATION_FAILURE);
                }
                else if (pe.InnerException is TaskCanceledException) //timeout exception
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode =
                        (int)PharmacyResultCode.PC_ERR_13_TIMEOUT;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(
                            ServiceResultCode.PC_ERR_13_TIMEOUT);
                }
                else
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int) PharmacyResultCode.PC_ERR_00_UNKNOWN;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.PC_ERR_00_UNKNOWN);
                }

                throw new PharmServiceException(ServiceProcessResult.PharmServiceResult, "서비스요청실패",
                                                pe.InnerException);
            }
        }
    }
}
