/*
 * Finishes a service run by reporting the outcome to the pharmacy server and to internal
 * listeners. DoWork takes one of three paths from PharmServiceResult. Result "S" sends a supply
 * report, reason code 105 only broadcasts the internal result message, and anything else sends an
 * error report. After that, whatever the outcome, a pharmacist name on the prescription is checked
 * against local data and added if needed. PharmHttpAgent and InternalMessageAgent must be assigned
 * before DoWork runs. IsSelfRequest suppresses the internal broadcasts and the local
 * content-history update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using slf4net;

using Evdevio.Args;
using Evdevio.Message.Agent;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;

using Evdevio.Config;
using Evdevio.Data;

namespace Evdevio.Worker.Service
{
    internal class ServiceClosingWorker : AbstractServiceWorker
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceClosingWorker));

        internal PharmHttpAgent PharmHttpAgent { get; set; }
        internal InternalMessageAgent InternalMessageAgent { get; set; }

        /// <summary>
        /// When true, server reports are still sent, but no internal message is broadcast and no
        /// content history is written.
        /// </summary>
        internal bool IsSelfRequest { get; set; }

        internal ServiceClosingWorker(ref ServiceRequestArgument serviceRequestArgument, ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {
        }

        protected override void DoWork()
        {
            if (this.ServiceProcessResult.PharmServiceResult.serviceResult.Equals("S"))
            {
                sendSuccessReport();
            }
            else if (this.ServiceProcessResult.PharmServiceResult.reasonCode == 105)
            {
                sendInternalServiceResultMessage();
            }
            else
            {
                sendFailReport();
            }

            // This runs after whichever branch was taken. sendInternalServiceResultMessage may
            // already have replaced pharmacistName, in which case the replaced name is what gets
            // stored. Failures here are only logged.
            if (!string.IsNullOrEmpty(this.ServiceRequestArgument.Prescription.pharmacistName))
            {
                try
                {
                    GeneralRspMsg message = new DataClient().CheckExistsAndInsertPharmacist(this.ServiceRequestArgument.Prescription.pharmacistName);

                    if (message.Result.Equals("S"))
                    {
                        _logger.Debug("약사 데이터 존재 확인 및 추가 작업 완료. 약사명: {0}", this.ServiceRequestArgument.Prescription.pharmacistName);
                    }
                }
                catch (System.Exception e)
                {
                    _logger.Error(e, "약사 데이터 존재 확인 중 에러 발생");
                }
            }
        }

        /// <summary>
        /// Builds the supply report from the auth response's identifiers, the timestamps and the
        /// supply results, then sends it. If this is not a self request, it broadcasts the result
        /// and, on a server "S", records content history. Errors from the send onward are logged,
        /// not rethrown.
        /// </summary>
        private void sendSuccessReport()
        {
            ServiceSupplyResultReport report = new ServiceSupplyResultReport();
            ServiceUsageAuthResponse authResponse = this.ServiceProcessResult.ServiceUsageAuthResponse;

            report.serviceId = authResponse.serviceId;
            report.serviceSequence = authResponse.serviceSequence;
            report.serviceDay = authResponse.serviceDay;
            report.serviceUsageAuthHashKey = authResponse.serviceUsageAuthHashKey;

            // The branch runs only when bits 8 and 4 are both set. For example, 12 takes it, while
            // 8 skips it because 8 & 4 is 0.
            if ((this.ServiceProcessResult.PharmServiceResult.serviceResultType & 8) > 0 &&
                (this.ServiceProcessResult.PharmServiceResult.serviceResultType & 4) > 0)
            {

                // The list indexing below requires at least one entry that starts with "HNS" and
                // at least one DTS_A4 or DTS_B5 entry. Otherwise it throws outside the try, and
                // the exception leaves DoWork.
                List<ServiceSupplyResult> srList = new List<ServiceSupplyResult>(this.ServiceProcessResult.ServiceSupplyResultList.Where(r => r.serviceType.StartsWith("HNS")));
                List<ServiceSupplyResult> srList2 = new List<ServiceSupplyResult>(this.ServiceProcessResult.ServiceSupplyResultList.Where(r => r.serviceType.Equals("DTS_A4") || r.serviceType.Equals("DTS_B5")));

                // The first HNS entry takes the result and completion time of the first DTS entry.
                // The entries are shared objects, so the change also shows up in
                // ServiceSupplyResultList, which is sent below.
                srList[0].result = srList2[0].result;
                srList[0].serviceCompleteTime = srList2[0].serviceCompleteTime;
            }

            report.serviceAuthRequestTime = this.ServiceProcessResult.ServiceAuthRequestTime.ToString("yyyy-MM-dd HH:mm:ss");
            report.serviceSupplyRequestTime = this.ServiceProcessResult.ServiceSupplyRequestTime.ToString("yyyy-MM-dd HH:mm:ss");
            report.serviceSupplyResult = this.ServiceProcessResult.ServiceSupplyResultList;
            // Measured from ProcessStartTime, which is set when the result object is built.
            // Convert.ToInt32 rounds to the nearest whole second, with ties going to even: 12.6 s
            // gives 13, and 2.5 s gives 2.
            TimeSpan t = DateTime.Now - this.ServiceProcessResult.ProcessStartTime;
            report.serviceProcessTime = Convert.ToInt32(t.TotalSeconds);

            try
            {
                ServiceSupplyResultResponse res = PharmHttpAgent.SendServiceResultReport(report);

                // The broadcast happens whatever the server answered. The history update needs a
                // non-null response with result "S".
                if (!IsSelfRequest)
                {
                    sendInternalServiceResultMessage();
                    if (res != null && res.result.Equals("S"))
                    {
                        updateContentSupplyHistory(res);
                    }
                }
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[Method]sendSuccessReport");
            }
        }

        /// <summary>
        /// This method has no try block, so exceptions from parsing the ServiceId or from sending
        /// the report propagate out of DoWork. A ServiceId that is not numeric makes int.Parse
        /// throw.
        /// </summary>
        private void sendFailReport()
        {
            ServiceErrorReport report = new ServiceErrorReport("PBSL");

            report.serviceId = int.Parse((HNConfigManager.Instance.GetSubscriptionInfo()).ServiceId);
            report.errorCode = this.ServiceProcessResult.PharmServiceResult.reasonCode.ToString();
            report.errorDescription = this.ServiceProcessResult.PharmServiceResult.reasonDescription;
            // This timestamp uses slashes, while the other timestamps in this worker use dashes.
            report.localTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

            PharmHttpAgent.SendServiceErrorReport(report);

            if (!IsSelfRequest)
            {
                sendInternalServiceFailMessage();
            }
        }

        /// <summary>
        /// Used both after a successful report and for reason code 105. ServiceUsageAuthResponse
        /// must be non-null because several fields are read from it.
        /// </summary>
        private void sendInternalServiceResultMessage()
        {
            InternalMessage internalMessage = new InternalMessage("RPT-SVC-PRC");

            ServiceProcessNotyMsg serviceProcessNoty = new ServiceProcessNotyMsg();

            serviceProcessNoty.Customer = this.ServiceProcessResult.Customer;
            serviceProcessNoty.Doctor = this.ServiceProcessResult.Doctor;
            serviceProcessNoty.RequestServiceTypeList = this.ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList;
            serviceProcessNoty.ServiceDay = this.ServiceProcessResult.ServiceUsageAuthResponse.serviceDay;
            serviceProcessNoty.ServiceSequence = this.ServiceProcessResult.ServiceUsageAuthResponse.serviceSequence;
            
            // A null or empty supply list becomes an empty list, so listeners never receive null.
            if (this.ServiceProcessResult.ServiceUsageAuthResponse.serviceSupplyInfoList != null && this.ServiceProcessResult.ServiceUsageAuthResponse.serviceSupplyInfoList.Count() > 0)
            {
                serviceProcessNoty.SupplyServiceTypeList = this.ServiceProcessResult.ServiceUsageAuthResponse.serviceSupplyInfoList.Select(s => s.serviceType).ToList<string>();
            }
            else
            {
                serviceProcessNoty.SupplyServiceTypeList = new List<string>();
            }

            serviceProcessNoty.PrescriptionIssueNo = this.ServiceRequestArgument.Prescription.prescriptionIssueNo;
            serviceProcessNoty.ServiceRequestTime = this.ServiceProcessResult.ServiceAuthRequestTime.ToString("yyyy-MM-dd HH:mm:ss");
            serviceProcessNoty.ServiceResult = this.ServiceProcessResult.ServiceUsageAuthResponse.authResult;
            serviceProcessNoty.SupplyContent = this.ServiceProcessResult.ServiceUsageAuthResponse.supplyContent;

            // The substitution happens when all four hold: names are shown, the name source is
            // in-program selection, a pharmacist is configured, and that pharmacist's name differs
            // from the prescription's. The shared prescription is changed in place.
            if (HNConfigManager.Instance.GetServiceSetting().ShowPharmacistNameFlag && HNConfigManager.Instance.GetServiceSetting().PharmacistNameFrom == Types.NameSourceTypes.IN_PROGRAM_SELECT && HNConfigManager.Instance.GetServiceSetting().Pharmacist != null && !string.Equals(this.ServiceRequestArgument.Prescription.pharmacistName, HNConfigManager.Instance.GetServiceSetting().Pharmacist.Name))
            {
                _logger.Info("내부 처방전 저장처리시에 약사명을 약국 프로그램에서 받은 약사명 대신 약사가 선택한 약사명으로 대체함. 변경전: {0}, 변경후:{1}", this.ServiceRequestArgument.Prescription.pharmacistName, HNConfigManager.Instance.GetServiceSetting().Pharmacist.Name);

                this.ServiceRequestArgument.Prescription.pharmacistName = HNConfigManager.Instance.GetServiceSetting().Pharmacist.Name;
            }

            // Built after the substitution above, so it carries the final pharmacist name.
            serviceProcessNoty.BriefPrescription = new BriefPrescription(this.ServiceRequestArgument.Prescription);
            serviceProcessNoty.DrugList = this.ServiceProcessResult.ServiceUsageAuthRequest.prescriptionInfo.prescriptionDrugList;

            internalMessage.MessageBody = serviceProcessNoty;


            InternalMessageAgent.Broadcast(internalMessage);
        }

        /// <summary>
        /// The fail message carries the failure reason but no service day, sequence or supply
        /// types. It still reads ServiceUsageAuthResponse, which must be non-null.
        /// </summary>
        private void sendInternalServiceFailMessage()
        {
            InternalMessage internalMessage = new InternalMessage("RPT-SVC-PRC");

            ServiceProcessNotyMsg serviceProcessNoty = new ServiceProcessNotyMsg();

            serviceProcessNoty.Customer = this.ServiceProcessResult.Customer;
            serviceProcessNoty.Doctor = this.ServiceProcessResult.Doctor;
            serviceProcessNoty.RequestServiceTypeList = this.ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList;
            serviceProcessNoty.PrescriptionIssueNo = this.ServiceRequestArgument.Prescription.prescriptionIssueNo;
            serviceProcessNoty.ServiceRequestTime = this.ServiceProcessResult.ServiceAuthRequestTime.ToString("yyyy-MM-dd HH:mm:ss");
            serviceProcessNoty.ServiceResult = this.ServiceProcessResult.ServiceUsageAuthResponse.authResult;
            serviceProcessNoty.ServiceFailReason = this.ServiceProcessResult.ServiceUsageAuthResponse.authFailReasonDesc;
            internalMessage.MessageBody = serviceProcessNoty;

            InternalMessageAgent.Broadcast(internalMessage);
        }

        /// <summary>
        /// Dates passed on are the first 10 characters of contentProvidingTime with dashes removed,
        /// so "yyyy-MM-dd..." becomes "yyyyMMdd". The time string must be at least 10 characters
        /// long.
        /// </summary>
        private void updateContentSupplyHistory(ServiceSupplyResultResponse resultResponse)
        {
            DataClient dataClient = new DataClient();

            // The top-level content entry is recorded only when its sequence is positive; 0 or a
            // negative value skips it.
            if (resultResponse.contentMngtSeq > 0)
            {
                dataClient.UpdateCustomerContents(this.ServiceProcessResult.Customer.CustomerId, 
                    resultResponse.contentProvidingTime.Substring(0, 10).Replace("-", string.Empty), resultResponse.contentMngtSeq, 
                    resultResponse.contentCategoryCode);
            }

            if (resultResponse.contentSupplyHistorySummaryList != null &&
                resultResponse.contentSupplyHistorySummaryList.Count > 0)
            {
                // Each summary is recorded unless an entry equal to it, ignoring time, already
                // exists in the result's earlier history. A null or empty earlier list means every
                // summary is recorded.
                resultResponse.contentSupplyHistorySummaryList.ForEach(history =>
                {
                    bool same = false;
                    if (this.ServiceProcessResult.ContentSupplyHistorySummary != null && this.ServiceProcessResult.ContentSupplyHistorySummary.Count > 0)
                    {
                        same = this.ServiceProcessResult.ContentSupplyHistorySummary.Any(summary => summary.EqualsWithoutTime(history));
                    }

                    if (!same)
                    {
                        dataClient.UpdateCustomerContents(this.ServiceProcessResult.Customer.CustomerId,
                            history.contentProvidingTime.Substring(0, 10).Replace("-", string.Empty), history.contentMngtSeq,
                            history.contentCategoryCode);
                    }
                });
            }
        }
    }
}
