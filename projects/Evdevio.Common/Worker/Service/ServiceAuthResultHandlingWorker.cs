/*
 * Handles the server's reply to a service usage authorization. It builds a single
 * ServiceRequestMessage from the reply and, for each offered supply entry, fetches the service
 * over PharmHttpAgent and hands it to a data, image or printing output producer, recording one
 * ServiceSupplyResult per entry. Reason code 105 ends processing with a failure result. A
 * duplicate request that was not self-initiated may open a dialog where the user picks which
 * services to reissue; services left out are recorded as denied. Every dialog runs on its own STA
 * thread that is joined, so DoWork blocks until the user closes it. Errors in a single supply are
 * only logged, so the overall result can still be "S".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Evdevio.Args;
using Evdevio.Config;
using Evdevio.Data;
using Evdevio.Exception;
using Evdevio.Global;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;
using Evdevio.Producer;
using Evdevio.Producer.Service;
using Evdevio.Types;
using Evdevio.Ui.Opener;
using Evdevio.Util;
using Evdevio.Message.Agent;
using slf4net;

namespace Evdevio.Worker.Service
{
    /// <summary>
    /// 처방서비스 승인 응답 메시지 핸드링 Class.
    /// </summary>
    internal class ServiceAuthResultHandlingWorker : AbstractServiceWorker
    {
        /// <summary>
        /// The logger is registered under ServiceAuthWorker's type, so this class's messages appear
        /// under that category.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceAuthWorker));

        /// <summary>
        /// Must be assigned before DoWork runs; every supply request in processServiceSupply goes
        /// through it.
        /// </summary>
        internal PharmHttpAgent PharmHttpAgent { get; set; }
        /// <summary>
        /// When true, a duplicate-request flag does not trigger reissue confirmation, and the
        /// pharmacist name printed on forms comes only from the prescription.
        /// </summary>
        internal bool IsSelfRequest { get; set; }
        internal bool directPrinting { get; set; }

        internal ServiceAuthResultHandlingWorker(ref ServiceRequestArgument serviceRequestArgument,
            ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {

        }

        /// <summary>
        /// 추상클래스 AbstractServiceWorker의 추상메쏘드 DoWork를 오버라이드합니다.
        /// 이 DoWork 메쏘드는 조제연계 인증 응답을 처리합니다.
        /// 인증 응답에 따라 서비스 발급을 요청하고, 그 결과를 조제연계 프로세스 Result 클래스에 수록합니다.
        /// </summary>
        protected override void DoWork()
        {
            try
            {
                var svcAuthResponse = ServiceProcessResult.ServiceUsageAuthResponse;
                var psResult = ServiceProcessResult.PharmServiceResult;

                // One message, holding the identifiers copied from the auth response, is built
                // here and passed to every supply request below.
                var serviceRequestMessge = new ServiceRequestMessage
                {
                    serviceId = svcAuthResponse.serviceId,
                    serviceDay = svcAuthResponse.serviceDay,
                    serviceSequence = svcAuthResponse.serviceSequence,
                    serviceUsageAuthHashKey = svcAuthResponse.serviceUsageAuthHashKey
                };

                // Each run stamps a new request time and replaces the result list, so results from
                // an earlier run are discarded.
                ServiceProcessResult.ServiceSupplyRequestTime = DateTime.Now;
                ServiceProcessResult.ServiceSupplyResultList =
                    new List<ServiceSupplyResult>();

                // Reason code 105 stops processing with the server's own failure description and a
                // null guide list; no supply requests are made, so the supply result list stays
                // empty.
                if (svcAuthResponse.authFailReasonCode.Equals(105))
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.serviceResultType = 0;
                    ServiceProcessResult.PharmServiceResult.reasonCode = 105;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        svcAuthResponse.authFailReasonDesc;
                    ServiceProcessResult.PharmServiceResult.drugTakingGuideList = null;
                    return;
                }

                // Reissue confirmation applies only when the server marks the request as a
                // duplicate and this worker did not originate it.
                bool confirmReissue = svcAuthResponse.duplRequestFlag.Equals("Y") && !IsSelfRequest;
                List<string> supplyReissueServices = new List<string>();
                if (confirmReissue)
                {
                    _logger.Info("[DoWork] {0}님은 동일 처방전 중복 요청임. {1}:{2}",
                        ServiceProcessResult.Customer.MaskedName, svcAuthResponse.serviceDay, svcAuthResponse.serviceSequence);

                    var requestServiceTypes = ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList;
                    // confirmSvcList keeps the offered service types that were also requested, in
                    // offered order. For example, if DTS_A4 and an HNS type are offered and only
                    // DTS_A4 was requested, confirmSvcList holds just DTS_A4.
                    var settingSvcTypes = svcAuthResponse.serviceSupplyInfoList.Select(s => s.serviceType).ToList();
                    var confirmSvcList = settingSvcTypes
                            .Where(svcType => requestServiceTypes.Any(reqSvcType => reqSvcType.Equals(svcType)))
                            .ToList();
                    var targetSvcTypes = confirmSvcList;
                    // The confirmation dialog opens only when neither the DTS nor the HNS flag is
                    // set on the result; otherwise the requested subset is used directly without
                    // asking.
                    if (!ServiceProcessResult.DtsServicesPresent && !ServiceProcessResult.HnsServicePresent)
                    {
                        targetSvcTypes = confirmReissueService(ServiceProcessResult.Customer.Name, settingSvcTypes, confirmSvcList);
                    }
                    // Offered services the user did not confirm are collected as denied. If any
                    // denied service is an HNS type, includingContentFlag on the shared message
                    // becomes "N".
                    if (targetSvcTypes != null && targetSvcTypes.Count > 0)
                    {
                        foreach (var settingSvcType in settingSvcTypes)
                            if (!targetSvcTypes.Contains(settingSvcType))
                                supplyReissueServices.Add(settingSvcType);
                        foreach (var reserviceSvc in supplyReissueServices)
                            if (reserviceSvc.StartsWith("HNS"))
                                serviceRequestMessge.includingContentFlag = "N";
                    }
                    else
                        targetSvcTypes = settingSvcTypes;

                    // Sums 4 for each DTS_A4 or DTS_B5 and 8 for each HNS target. For example,
                    // DTS_A4 plus one HNS type gives 12, which makes processServiceSupply skip the
                    // HNS entry and pass 12 to the print producer for the other entries.
                    var serverSupplyServices = 0;
                    if (targetSvcTypes != null && targetSvcTypes.Count > 0)
                        foreach (var svc in targetSvcTypes)
                            if (svc.Equals("DTS_A4") || svc.Equals("DTS_B5"))
                                serverSupplyServices += 4;
                            else if (svc.StartsWith("HNS"))
                                serverSupplyServices += 8;

                    // Every offered entry gets a result that starts as "F". Denied entries are
                    // marked "Y" and never requested; the rest go through processServiceSupply.
                    foreach (var s in svcAuthResponse.serviceSupplyInfoList)
                    {
                        ServiceSupplyResult supplyResult = new ServiceSupplyResult();
                        supplyResult.result = "F";
                        supplyResult.serviceType = s.serviceType;
                        supplyResult.outputMethod = s.outputMethod;
                        if (supplyReissueServices.Contains(s.serviceType))
                        {
                            supplyResult.supplyDenial = "Y";
                        }
                        else
                        {
                            processServiceSupply(serverSupplyServices, s, serviceRequestMessge, ref psResult, ref supplyResult);
                        }
                        ServiceProcessResult.ServiceSupplyResultList.Add(supplyResult);
                    }
                }
                else
                {
                    // Unlike the reissue path, the total here counts every offered entry, because
                    // none is denied.
                    var serverSupplyServices = 0;
                    // A null supply list is skipped here and in the loop below, so no supply
                    // results are recorded for it.
                    if (svcAuthResponse.serviceSupplyInfoList != null)
                        foreach (var svc in svcAuthResponse.serviceSupplyInfoList)
                            if (svc.serviceType.Equals("DTS_A4") || svc.serviceType.Equals("DTS_B5"))
                                serverSupplyServices += 4;
                            else if (svc.serviceType.StartsWith("HNS"))
                                serverSupplyServices += 8;

                    if (svcAuthResponse.serviceSupplyInfoList != null)
                        foreach (var s in svcAuthResponse.serviceSupplyInfoList)
                        {
                            ServiceSupplyResult supplyResult = new ServiceSupplyResult();
                            supplyResult.result = "F";
                            supplyResult.serviceType = s.serviceType;
                            supplyResult.outputMethod = s.outputMethod;
                            supplyResult.supplyDenial = "N";
                            processServiceSupply(serverSupplyServices, s, serviceRequestMessge, ref psResult, ref supplyResult);
                            ServiceProcessResult.ServiceSupplyResultList.Add(supplyResult);
                        }
                }

                // "S" is set once the loops finish, even if individual supplies failed, because
                // processServiceSupply logs and swallows its own errors; the outcome of each entry
                // is in ServiceSupplyResultList.
                ServiceProcessResult.PharmServiceResult.serviceResult = "S";
                ServiceProcessResult.PharmServiceResult.reasonCode = 0;
                ServiceProcessResult.PharmServiceResult.reasonDescription =
                    ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.SUCCEEDED);
            }
            catch (PharmWebException ex)
            {
                // The wrapped cause selects the failure code: WebException maps to
                // REQUEST_SVR_ERROR, TaskCanceledException to RESPONSE_TIMEOUT_ERROR, and anything
                // else to UNKNOWN_ERROR. Exception types other than PharmWebException are not
                // caught here.
                if (ex.InnerException is System.Net.WebException)
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)ServiceResultCode.REQUEST_SVR_ERROR;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.REQUEST_SVR_ERROR);
                }
                else if (ex.InnerException is System.Threading.Tasks.TaskCanceledException)
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)ServiceResultCode.RESPONSE_TIMEOUT_ERROR;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.RESPONSE_TIMEOUT_ERROR);
                }
                else
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)ServiceResultCode.UNKNOWN_ERROR;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.UNKNOWN_ERROR);
                }
            }
        }

        /// <summary>
        /// Routes one supply entry by serviceType and outputMethod, and the first matching branch
        /// wins. DTS with DATA goes to the data producer, and DTS with IMG to the image producer.
        /// DTS_ENVL with PRN prints an envelope form. HNS is skipped when the total is at least 12.
        /// Everything else goes through the optional clinic and content dialogs and prints on the
        /// configured printer. A DTS_ENVL entry with DATA or IMG therefore takes one of the first
        /// two branches.
        /// </summary>
        private void processServiceSupply(
            int serverSupplyServices,
            ServiceSupplyInfo s,
            ServiceRequestMessage serviceRequestMessge,
            ref PharmServiceResult pharmServiceResult,
            ref ServiceSupplyResult supplyResult)
        {
            IOutputProducer outputProducer = null;
            try
            {
                if (s.serviceType.StartsWith("DTS") && s.outputMethod.Equals("DATA"))
                {
                    _logger.Info("[processServiceSupply] {0}님의 약봉투 복약안내 서비스 발급요청",
                        ServiceProcessResult.Customer.MaskedName);

                    var data = PharmHttpAgent.SendDataServiceRequestMessge(s.serviceUrl, serviceRequestMessge);
                    outputProducer = new DataOutputProducer(ref data, ref pharmServiceResult, ref supplyResult);
                    outputProducer.ProduceOutput();
                }
                else if (s.serviceType.StartsWith("DTS") && s.outputMethod.Equals("IMG"))
                {
                    _logger.Info("[processServiceSupply] {0}님의 약봉투 복약안내 서비스 발급요청",
                        ServiceProcessResult.Customer.MaskedName);

                    var html = PharmHttpAgent.SendHtmlServiceRequestMessge(s.serviceUrl, serviceRequestMessge);
                    outputProducer = new ImageOutputProducer(html, s.serviceSupplyOptions,
                        ref pharmServiceResult, ref supplyResult);
                    outputProducer.ProduceOutput();
                }
                else if (s.serviceType.Equals("DTS_ENVL") && s.outputMethod.Equals("PRN"))
                {
                    _logger.Info("[processServiceSupply] {0}님의 약봉투 복약안내 서비스 직접 인쇄",
                        ServiceProcessResult.Customer.MaskedName);

                    // The envelope form gets the same personal-info tokens as the separate-sheet
                    // form, but prints on EnvlPrinterName.
                    var html = PharmHttpAgent.SendHtmlServiceRequestMessge(s.serviceUrl, serviceRequestMessge);
                    var formattedHtml = putPersonalInfoToForm(html);
                    var printerName =
                        HNConfigManager.Instance.GetServiceSetting().EnvlPrinterName;
                    var isEnvlImagePrint =
                        HNConfigManager.Instance.GetServiceSetting().DtsEnvlImagePrinting;
                    var isEnvlVerticalPrint =
                        HNConfigManager.Instance.GetServiceSetting().DtsEnvlVerticalPrint;
                    // DtsEnvlImagePrinting selects image printing, which alone honours the
                    // vertical-print setting, over HTML printing; both receive the fixed value 16
                    // in place of the computed total.
                    if (isEnvlImagePrint)
                        outputProducer = new ImagePrintProducer(formattedHtml, 16,
                            printerName, isEnvlVerticalPrint,
                            ref pharmServiceResult, ref supplyResult);
                    else
                        outputProducer = new PrintingOutputProducer(formattedHtml, 16,
                            printerName, ref pharmServiceResult, ref supplyResult);
                    outputProducer.ProduceOutput();
                }
                else if (s.serviceType.StartsWith("HNS") && serverSupplyServices >= 12)
                {

                }
                else
                {
                    _logger.Info("[processServiceSupply] {0}님의 별도용지 복약안내(또는 헬스네비 포함) 서비스 발급요청",
                        ServiceProcessResult.Customer.MaskedName);

                    // 1. (처방전의약품명) 클리닉을 선택합니다.
                    if (ServiceProcessResult.ServiceUsageAuthResponse.clinicConfirmFlag.Equals("Y"))
                        confirmClinic(ServiceProcessResult.Doctor,
                            ServiceProcessResult.ServiceUsageAuthResponse, ref serviceRequestMessge);
                    // 2. (처방전의약품명) 컨텐츠를 선택합니다.
                    if (ServiceProcessResult.ServiceUsageAuthResponse.contentSelectionFlag.Equals("Y"))
                        serviceRequestMessge.selectedContentMngtSeq =
                            selectContent(ServiceProcessResult.Customer.Name,
                                ServiceProcessResult.ServiceUsageAuthResponse.contentItemList);
                    // 3. (처방전의약품명) 별도 용지 처방안내서비스를 발급받습니다.
                    var html = PharmHttpAgent.SendHtmlServiceRequestMessge(s.serviceUrl, serviceRequestMessge);
                    var formattedHtml = putPersonalInfoToForm(html);
                    // 서비스 설정에 지정한 프린터에 인쇄합니다.
                    var printerName = HNConfigManager.Instance.GetServiceSetting().PrinterName;
                    // The computed service total is passed to the print producer here, unlike the
                    // fixed 16 used for envelopes.
                    outputProducer = new PrintingOutputProducer(formattedHtml, serverSupplyServices,
                        printerName, ref pharmServiceResult, ref supplyResult);
                    outputProducer.ProduceOutput();
                }
            }
            catch (PharmWebException ex)
            {
                // Errors are logged and not rethrown, so the entry keeps whatever result it held
                // at the point of failure, starting from "F", and the remaining entries are still
                // processed.
                _logger.Error("[Method]DoWork - {0}({1}) 서비스 처리중 에러 발생: {2}", s.serviceType, s.serviceUrl, ex.Message);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[Method]DoWork - {0}({1}) 서비스 처리중 에러 발생", s.serviceType, s.serviceUrl);
            }
        }

        /// <summary>
        /// Shows the clinic selection form on a dedicated STA thread and waits for it with Join,
        /// then copies the selection into the message. The clinic code is always copied, even if
        /// nothing was chosen, while the group sequence is copied only when a group was picked.
        /// Thread start errors are logged and leave the message unchanged.
        /// </summary>
        private void confirmClinic(Entity.Doctor doctor, ServiceUsageAuthResponse authResponse, ref ServiceRequestMessage serviceRequestMessage)
        {
            // 클리닉(진료과목) 선택 다이얼로그 표시
            try
            {
                var clinicSelectFormOpener = new ClinicSelectFormOpener();
                clinicSelectFormOpener.HospitalName = doctor.HospitalName;
                clinicSelectFormOpener.DoctorName = doctor.DoctorName;
                clinicSelectFormOpener.ClinicList = authResponse.clinicInfoList;
                clinicSelectFormOpener.PharmGroupList = authResponse.pharmGroupItemList;

                var thread = new Thread(clinicSelectFormOpener.OpenForm);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();

                serviceRequestMessage.confirmedClinicCode = clinicSelectFormOpener.SelectedClinicCode;
                if (clinicSelectFormOpener.SelectedPharmGroup != null)
                    serviceRequestMessage.confirmedGroupSeq = clinicSelectFormOpener.SelectedPharmGroup.pharmGroupSeq;
            }
            catch (ArgumentException ex)
            {
                _logger.Error(ex, "[Method]ProduceOutput - Thread Exception");
            }
            catch (ThreadStateException ex)
            {
                _logger.Error(ex, "[Method]ProduceOutput - Thread Exception ");
            }
        }

        /// <summary>
        /// Shows the content selection form on a dedicated STA thread and returns the chosen
        /// contentMngtSeq. It returns -1 when nothing is selected or the thread fails to start.
        /// </summary>
        private int selectContent(string customerName, List<ContentItem> contentList)
        {
            var selectedContentMngtSeq = -1;
            try
            {
                var contentSelectionFormOpener = new ContentSelectionFormOpener();
                contentSelectionFormOpener.CustomerName = customerName;
                contentSelectionFormOpener.ContentList = contentList;

                var thread = new Thread(contentSelectionFormOpener.OpenForm);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();

                if (contentSelectionFormOpener.SelectedContent != null)
                    selectedContentMngtSeq = contentSelectionFormOpener.SelectedContent.contentMngtSeq;
            }
            catch (ArgumentException ex)
            {
                _logger.Error(ex, "[Method]ProduceOutput - Thread Exception");
            }
            catch (ThreadStateException ex)
            {
                _logger.Error(ex, "[Method]ProduceOutput - Thread Exception ");
            }

            return selectedContentMngtSeq;
        }

        /// <summary>
        /// Asks the user which duplicate services to reissue. The form receives all offered types
        /// as SupplyServiceList and the requested subset as SettingServiceList. Cancelling fills in
        /// a DUPL_REQEST_CANCEL failure with an empty guide list and throws PharmServiceException,
        /// so no supply request is made. Otherwise it returns the form's ConfirmedServiceList,
        /// which the caller treats as "all offered" when null or empty.
        /// </summary>
        private List<string> confirmReissueService(string customerName, List<string> supplyServiceList, List<string> settingServiceList)
        {
            var supplyServiceConfirmFormOpener = new SupplyServiceConfirmFormOpener();
            try
            {
                supplyServiceConfirmFormOpener.CustomerName = customerName;
                supplyServiceConfirmFormOpener.SupplyServiceList = supplyServiceList;
                supplyServiceConfirmFormOpener.SettingServiceList = settingServiceList;

                var thread = new Thread(supplyServiceConfirmFormOpener.OpenForm);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();

                if (supplyServiceConfirmFormOpener.IsCancelled)
                {
                    ServiceProcessResult.PharmServiceResult.serviceResult = "F";
                    ServiceProcessResult.PharmServiceResult.serviceResultType = 0;
                    ServiceProcessResult.PharmServiceResult.reasonCode = (int)ServiceResultCode.DUPL_REQEST_CANCEL;
                    ServiceProcessResult.PharmServiceResult.reasonDescription =
                        ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.DUPL_REQEST_CANCEL);
                    ServiceProcessResult.PharmServiceResult.drugTakingGuideList =
                        new List<DrugTakingGuide>();
                    throw new PharmServiceException(ServiceProcessResult.PharmServiceResult,
                        ServiceProcessResult.PharmServiceResult.reasonDescription, new System.Exception("재요청처리 취소함."));
                }
            }
            catch (ArgumentException ex)
            {
                _logger.Error(ex, "[Method]ProduceOutput - Thread Exception");
            }
            catch (ThreadStateException ex)
            {
                _logger.Error(ex, "[Method]ProduceOutput - Thread Exception ");
            }

            return supplyServiceConfirmFormOpener.ConfirmedServiceList;
        }

        /// <summary>
        /// HTML 문서에 조제약사 이름과 고객명을 삽입하여 수정된 HTML 문서를 반환합니다.
        /// </summary>
        /// <param name="htmlDoc">Html 문서</param>
        /// <returns>수정된 Html 문서</returns>
        private string putPersonalInfoToForm(string htmlDoc)
        {
            // Builds a token-to-value map and has TokenValueTranslator substitute it into the
            // HTML. Each key is added exactly once on every path, since Dictionary.Add throws on a
            // duplicate key.
            var tokenValueMap = new Dictionary<string, string>();
            tokenValueMap.Add("customerName", ServiceProcessResult.Customer.Name);
            tokenValueMap.Add("doctorName", ServiceProcessResult.Doctor.DoctorName);

            // The birth-date token is masked, showing only the first digit of the registration
            // number: six digits YYMMDD and first digit 1 become "(YYMMDD-1******)".
            tokenValueMap.Add("patientBdayNo", "(" + ServiceRequestArgument.Prescription.patientBirthDay + "-"
                + ServiceRequestArgument.Prescription.firstDigitOfRegNo + "******)");
            // An empty cash receipt number is shown as "-".
            if (!string.IsNullOrEmpty(ServiceRequestArgument.Prescription.cashReceiptNo))
                tokenValueMap.Add("cashReceiptNo", ServiceRequestArgument.Prescription.cashReceiptNo);
            else
                tokenValueMap.Add("cashReceiptNo", "-");

            if (!string.IsNullOrEmpty(ServiceRequestArgument.Prescription.optionImgLocalPath))
                tokenValueMap.Add("optionImgPath","file:///" + ServiceRequestArgument.Prescription.optionImgLocalPath);
            else
                tokenValueMap.Add("optionImgPath", "");

            // The kiosk amount token is added only for kiosk prescriptions and is absent from the
            // map otherwise.
            if (!string.IsNullOrEmpty(ServiceRequestArgument.Prescription.kioskFlag)
                && ServiceRequestArgument.Prescription.kioskFlag.Equals("Y"))
                tokenValueMap.Add("kioskPaymentAmount", ServiceRequestArgument.Prescription.kioskPaymentAmount.ToString("N0"));

            // When the setting hides pharmacist names, the token is empty. Otherwise a non-self
            // request prefers the configured pharmacist if the name source is PHARMACIST_SETTING
            // and one is set, and every other case uses the prescription's pharmacist; a null
            // prescription name yields an empty string.
            if (HNConfigManager.Instance.GetServiceSetting().ShowPharmacistNameFlag)
            {
                var pharmacistName = ServiceRequestArgument.Prescription.pharmacistName != null
                    ? string.Format("조제 {0} 약사", ServiceRequestArgument.Prescription.pharmacistName) : "";
                if (!IsSelfRequest)
                {
                    if (HNConfigManager.Instance.GetServiceSetting().PharmacistNameFrom == NameSourceTypes.PHARMACIST_SETTING
                            && HNConfigManager.Instance.GetServiceSetting().Pharmacist != null)
                        tokenValueMap.Add("pharmacistName", string.Format("조제 {0} 약사", HNConfigManager.Instance.GetServiceSetting().Pharmacist.Name));
                    else
                        tokenValueMap.Add("pharmacistName", pharmacistName);
                }
                else
                    tokenValueMap.Add("pharmacistName", pharmacistName);
            }
            else
                tokenValueMap.Add("pharmacistName", "");

            // The default total is card plus cash, e.g. card 3000 and cash 2000 give 5000.
            var totalCharge = ServiceRequestArgument.Prescription.cardCharge
                        + ServiceRequestArgument.Prescription.cashCharge;
            var patientBearingCharge = ServiceRequestArgument.Prescription.patientBearingCharge;
            var nonInsuranceCharge = ServiceRequestArgument.Prescription.nonInsuranceCharge;
            var insuranceBearingCharge = ServiceRequestArgument.Prescription.insuranceBearingCharge;
            // Amounts below 100 are added into the shares: insuranceAmtBelow100 into the insurance
            // share and patientAmtBelow100 into the non-insurance share, e.g. 5000 plus 50 shows
            // as 5,050. Only positive values are added.
            if (ServiceRequestArgument.Prescription.insuranceAmtBelow100 > 0)
                insuranceBearingCharge += ServiceRequestArgument.Prescription.insuranceAmtBelow100;
            if (ServiceRequestArgument.Prescription.patientAmtBelow100 > 0)
                nonInsuranceCharge += ServiceRequestArgument.Prescription.patientAmtBelow100;

            // "N0" formats with no decimals and the current culture's group separator, e.g. 12345
            // becomes "12,345" where the separator is a comma.
            tokenValueMap.Add("totalDrugCharge",
                ServiceRequestArgument.Prescription.totalDrugCharge.ToString("N0"));
            tokenValueMap.Add("patientBearingCharge", patientBearingCharge.ToString("N0"));
            tokenValueMap.Add("insuranceBearingCharge", insuranceBearingCharge.ToString("N0"));
            tokenValueMap.Add("nonInsuranceCharge", nonInsuranceCharge.ToString("N0"));
            tokenValueMap.Add("cardCharge",
                ServiceRequestArgument.Prescription.cardCharge.ToString("N0"));
            tokenValueMap.Add("cashReceiptCharge",
                ServiceRequestArgument.Prescription.cashReceiptCharge.ToString("N0"));
            tokenValueMap.Add("cashCharge",
                ServiceRequestArgument.Prescription.cashCharge.ToString("N0"));

            // With EPharmProgUseFlag on, the total becomes the raw patient share plus the raw
            // non-insurance charge, without the below-100 amount added above.
            if (HNConfigManager.Instance.GetServiceSetting() != null
                && HNConfigManager.Instance.GetServiceSetting().EPharmProgUseFlag)
                totalCharge = ServiceRequestArgument.Prescription.patientBearingCharge
                    + ServiceRequestArgument.Prescription.nonInsuranceCharge;
            tokenValueMap.Add("totalCharge", totalCharge.ToString("N0"));

            return TokenValueTranslator.ChangeTokenToValue(htmlDoc, tokenValueMap);
        }
    }
}
