using System;
using System.Collections.Generic;
using Evdevio.Config;
using Evdevio.Const;
using Evdevio.Global;
using Evdevio.Exception;
using Evdevio.Message.Service;
using Evdevio.Ui;
using Evdevio.Ui.Opener;
using slf4net;

namespace Evdevio.Worker.Service
{
    /// <summary>
    /// Decides which service codes go into the authorization request. Codes the pharmacy program
    /// asked for are kept first, and customer or doctor restrictions then remove only codes outside
    /// that requested list.
    /// </summary>
    internal class ProvidingServiceTypeDecider : AbstractServiceWorker
    {
        #region Static fields

        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ProvidingServiceTypeDecider));
        #endregion

        internal ProvidingServiceTypeDecider(ref ServiceRequestArgument serviceRequestArgument,
                                             ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {
        }

        /// <summary>
        /// 제공할 서비스 종류(추후 디지털 서비스, 헬스네비에서 프린트 하는 경우 등 동시에 제공해야 할 수 있기 때문에
        /// 리스트형태로 결정함
        /// </summary>
        protected override void DoWork()
        {
            // Copied from the configured list, so removing restricted codes changes only this
            // request and leaves the shared setting alone.
            var availableServices =
                new List<string>(HNConfigManager.Instance.GetServiceSetting().AvailableServices);
            var customerLimitedServices = new List<string>();
            var doctorLimitedServices = new List<string>();

            //수용/제한서비스로 단말기에서 제공이 제한되는 경우 취합한다
            var restrictedServiceCodes =
                new HashSet<string>();

            var forcedHnsProvideServiceCodes = new List<string>();

            /*
             * PelmeRel With Pensite @시작
             */
            var provideableHnsServiceCodes =
                new List<string>();

            // Print codes are built by adding this value to the code ("HNS_A4", "DTS_B5"). A paper
            // size other than A4 or B5 therefore adds no print code.
            string paperSize = HNConfigManager.Instance.GetServiceSetting().PrintPaperSize; //헬스네비 출력물 종류

            bool dtsServicesPresent = false;
            bool hnsServicePresent = false;
            //prescription.versioon값이 존재, 3.0 이상이면
            string prescriptionVersion = ServiceRequestArgument.Prescription.version;
            // The comparison is ordinal, character by character, not numeric. "3.1" and "4.0"
            // pass, but "10.0" sorts below "3.0" and skips this whole block.
            if (!string.IsNullOrEmpty(prescriptionVersion)
                && string.Compare(prescriptionVersion, "3.0", StringComparison.Ordinal) >= 0)
            {
                // This flag is set for every version-3.0-or-later prescription, even when no guide
                // print method was sent. The auth worker turns it into dtsDirectPrintFlag.
                ServiceProcessResult.DtsEnvlDirectPrint = true;
                //의료기관서비스링크에 따른 복약 안내문 출력 서비스를 결정한다
                //복약 안내문 출력방법을 넘겨받지 못했다면 null을 리턴한다
                List<string> dtsRequestServiceCodes = CheckDtsServicePresent(paperSize);
                // A null list means the program sent no guide print methods, and is logged as
                // "None". An empty list means the program chose not to print any guides.
                _logger.Info("약국프로그램 제공 요청 서비스 목록 => {0} ", dtsRequestServiceCodes != null ? String.Join(",", dtsRequestServiceCodes.ToArray()) : "None");

                if (dtsRequestServiceCodes != null && dtsRequestServiceCodes.Count > 0)
                {
                    dtsServicesPresent = true;
                    provideableHnsServiceCodes.AddRange(dtsRequestServiceCodes);
                }
                else if (dtsRequestServiceCodes != null && dtsRequestServiceCodes.Count == 0) //서비스를 제공하지 않는다
                {
                    // An empty list still counts as an answer from the program. This keeps the
                    // final branches from filling in DTS codes from the configuration.
                    dtsServicesPresent = true;
                }

                //처방전 정보중 건강나비 서비스 출력방식 판단 필드 값에 따라 사용할 건강나비 서비스를 결정해준다
                string pelmerelServiceCode = CheckHnsServicePresent(paperSize);
                // Three results are possible: an empty string means the program said "N" (no
                // Health Navi), null means it gave no usable answer, and a code means the program
                // requires that printout.
                if (pelmerelServiceCode == String.Empty) //서비스를 제공하지 않는 경우
                {
                    hnsServicePresent = true;
                }
                else if (!string.IsNullOrEmpty(pelmerelServiceCode))
                {
                    hnsServicePresent = true;
                    provideableHnsServiceCodes.Add(pelmerelServiceCode);
                }
            } //헬스네비 with 펜사이트 @끝

            // A restricted code that the program explicitly requested stays in the request. Such a
            // code is neither removed nor reported.
            if (ServiceProcessResult.Customer.RestrictServices != null
                && ServiceProcessResult.Customer.RestrictServices.Count > 0)
            {
                // 서비스 수용자 단위 제공 제한 서비스 확인 추가
                foreach (string strServiceCode in ServiceProcessResult.Customer.RestrictServices)
                {
                    if (!provideableHnsServiceCodes.Contains(strServiceCode))
                    {
                        // 사용자 제한 서비스 설정된 서비스중 DTS 서비스(의료기관 연계서비스라면)
                        // 서버제공모드설정 팝업창 표시위해 리스트에 추가
                        _logger.Info("[DoWork] {0}에게 제공이 제한된 서비스: {1}",
                                     ServiceProcessResult.Customer.MaskedName, strServiceCode);
                        availableServices.Remove(strServiceCode);

                        // Only the guide envelope and the paper-size-matching codes are shown to
                        // the pharmacist and stored. Other restricted codes are dropped silently.
                        if (strServiceCode.Equals("DTS_ENVL") ||
                            paperSize != null && strServiceCode.EndsWith(paperSize))
                        {
                            customerLimitedServices.Add(
                                PharmServiceConst.GetProductNameByCode(strServiceCode)); //서버 제공모드 설정 팝업창에 전달할 서비스 이름 리스트
                            restrictedServiceCodes.Add(strServiceCode); //테이블에 저장할 서비스 코드 리스트
                        }
                    }
                }
            }

            //서비스 처방의사 단위 제공 제한서비스 확인 추가
            if (ServiceProcessResult.Doctor.LimitedServices != null &&
                ServiceProcessResult.Doctor.LimitedServices.Count > 0)
            {
                foreach (string strServiceCode in ServiceProcessResult.Doctor.LimitedServices)
                {
                    if (!provideableHnsServiceCodes.Contains(strServiceCode))
                    {
                        // 의사 제한 서비스 설정된 서비스중 DTS 서비스(의료기관 연계서비스라면)
                        // 서버제공모드설정 팝업창 표시위해 리스트에 추가
                        _logger.Info("[DoWork] {0}에게 처방한 의사 {1}에게 제공이 제한된 서비스: {2}",
                                     ServiceProcessResult.Customer.MaskedName,
                                     ServiceProcessResult.Doctor.DoctorName, strServiceCode);
                        availableServices.Remove(strServiceCode);

                        if (strServiceCode.Equals("DTS_ENVL") ||
                            paperSize != null && strServiceCode.EndsWith(paperSize))
                        {
                            doctorLimitedServices.Add(
                                PharmServiceConst.GetProductNameByCode(strServiceCode)); //서버 제공모드 설정 팝업창에 전달할 서비스 이름 리스트
                            restrictedServiceCodes.Add(strServiceCode); //테이블에 저장할 서비스 코드 리스트
                        }
                    }
                }
            }

            // These flags tell later steps whether the program or the terminal configuration
            // picked each service.
            ServiceProcessResult.DtsServicesPresent = dtsServicesPresent; //변수로 복사해줌
            ServiceProcessResult.HnsServicePresent = hnsServicePresent;

            // This is a set, so a code restricted for both the customer and the doctor is sent
            // only once.
            ServiceProcessResult.ServiceUsageAuthRequest.customerInfo.limitedServiceType =
                new List<string>(restrictedServiceCodes); //SERVICE_TYPE_TB insert 위해 서버에 인증요청 바디의 서비스 코드 설정

            //제공 가능한 서비스가 헬스 네비와 DTS(에이서비스 링크에서 제공하는) 중 하나인 경우
            if (dtsServicesPresent && hnsServicePresent && provideableHnsServiceCodes.Count > 0)
            {
                ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList =
                    provideableHnsServiceCodes;
                return;
            }
            else if (dtsServicesPresent && hnsServicePresent && provideableHnsServiceCodes.Count == 0)
            {
                // 추가 요구사항 - 제공할 서비스가 없을 시 오류 처리
                ServiceProcessResult.PharmServiceResult.serviceResult = "F"; //서비스 성공 여부 'F' 설정
                // If both kinds were decided but nothing is left to send, the request stops here
                // with a no-service error. This happens, for example, when the program sent "NONE"
                // plus pelmerelPrintFlag "N".
                ServiceProcessResult.PharmServiceResult.serviceResultType = 0;
                ServiceProcessResult.PharmServiceResult.reasonCode = (int)PharmacyResultCode.PC_ERR_03_NO_SERVICE;
                ServiceProcessResult.PharmServiceResult.reasonDescription = "제공요청한 서비스 개수가 0개로 제공할 서비스가 없습니다.";
                ServiceProcessResult.PharmServiceResult.drugTakingGuideList = null;
                throw new PharmServiceException(ServiceProcessResult.PharmServiceResult, "제공요청한 서비스 개수가 0개로 제공할 서비스가 없습니다.",
                                                new System.Exception("요청서비스 개수 0개"));

            }
            else if (dtsServicesPresent && !hnsServicePresent)
            {
                //의료기관서비스가 설치는 되어 있나 출력방식이 'N'인 경우 
                //이 경우 service_auth.xml 설정에 따른 헬스네비 출력물로 제공한다
                if (paperSize != null && paperSize.Equals("A4") && availableServices.Contains("HNS_A4"))
                {
                    provideableHnsServiceCodes.Add("HNS_A4");
                }
                if (paperSize != null && paperSize.Equals("B5") && availableServices.Contains("HNS_B5"))
                {
                    provideableHnsServiceCodes.Add("HNS_B5");
                }
                ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList =
                    provideableHnsServiceCodes;
                return;
            }
            else if (!dtsServicesPresent && hnsServicePresent)
            {
                // Health Navi was decided but the guides were not, so every configured DTS code
                // still left after restrictions is added.
                foreach (string strAvailableService in availableServices)
                {
                    if(strAvailableService.StartsWith("DTS"))
                        provideableHnsServiceCodes.Add(strAvailableService);
                }
                ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList =
                    provideableHnsServiceCodes;
                return;
            }
            else if (!dtsServicesPresent && !hnsServicePresent)
            {
                // Neither was decided, so the filtered configured list is sent as it is. Only this
                // path reaches the restriction notice below.
                ServiceProcessResult.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList = availableServices;
            }

            if (!HNConfigManager.Instance.GetServiceSetting().ServiceLimitUnnotice)
            {
                if (customerLimitedServices.Count > 0 || doctorLimitedServices.Count > 0)
                {
                    PopupLimitedServiceInformBox2(ServiceProcessResult.Customer.Name, ServiceProcessResult.Doctor.DoctorName,
                                          customerLimitedServices, doctorLimitedServices);
                }
            }
        }

        /// <summary>
        /// Shows the restriction notice form modally on the calling thread.
        /// </summary>
        private void PopupLimitedServiceInformBox(string customerName, string doctorName,
                                                  List<string> customerLimitedService, List<string> doctorLimitedService)
        {
            var serviceLimitInfoForm = new ServiceLimitInfoForm(customerName, doctorName, customerLimitedService,
                                                                doctorLimitedService);
            serviceLimitInfoForm.ShowDialog();
            serviceLimitInfoForm.BringToFront();
            while (serviceLimitInfoForm.DialogResult == System.Windows.Forms.DialogResult.None)
                System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Opens the restriction notice on its own STA thread, which Windows Forms requires. Join
        /// blocks this worker until the pharmacist closes the form.
        /// </summary>
        private void PopupLimitedServiceInformBox2(string customerName, string doctorName,
                                          List<string> customerLimitedService, List<string> doctorLimitedService)
        {
            try
            {
                ServiceLimitInfoFormOpener opener = new ServiceLimitInfoFormOpener
                    {
                        CustomerName = customerName,
                        DoctorName = doctorName,
                        CustomerLimitedService = customerLimitedService,
                        DoctorLimitedService = doctorLimitedService
                    };
                
                var thread = new System.Threading.Thread(opener.OpenForm);
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            catch (ArgumentException ae)
            {
                // A failure to start the thread is only logged, so service selection still
                // completes.
                _logger.Error(ae, "[Method]ProduceOutput - Thread Exception");
            }
            catch (System.Threading.ThreadStateException te)
            {
                _logger.Error(te, "[Method]ProduceOutput - Thread Exception ");
            }
        }

        /// <summary>
        /// 의료기관 연계 서비스의 선호 출력 방식 확인
        /// </summary>
        /// <returns>&lt;P class='tidy'&gt; List&lt;ServiceCode&gt; :  의료기관 연계서비스 출력방식은 여러 개일 수 있기 때문에 리스트로 반환
        /// 명시적으로 짜는 경우, 연계 서비스 출력 방식값을 “PBPAPR” 한개만 어댑터단에 넘겨 줄 경우 에이서비스링크를 설치한 단말기에서 복약안내서를 거울에 비춘 듯하게
        /// 출력해준다(에이서비스링크는 용지형태를 조건문으로 처리하여 파일을 생성시키남)
        /// 명시적인 경우란
        /// ● CDP 단말기에 전용용지에 정렬출력 설정하여 사용시(프린터에 용지 로딩시 출력용지의 표지가 제일 처음에 나오도록)만 지정
        /// ● 출력용지가 A4 사이즈인 경우(에이서비스링크는 이방식으로 출력할 때 파일생성 시 A4 형태의 조건)
        /// ● 약국 프로그램이 정렬출력(“PGENVL”출력 방식)이 아닌 단순 복약안내 출력(“PBPAPR”, “NONE”)의 경우</P>
        /// </returns>
        private List<string> CheckDtsServicePresent(string paperSize)
        {
            //의료기관연계서비스 출력방식을 전달해주지 않은경우 null
            if (ServiceRequestArgument.Prescription.guidePrintMethods == null || ServiceRequestArgument.Prescription.guidePrintMethods.Length == 0)
            {
                _logger.Info("약국 프로그램에서 복약안내 선택 출력값(guidePrintMethods)을 제출하지 않았다. 용지: {0}", paperSize);
                return null;
            }

            _logger.Info("약국 프로그램에서 제출한 복약안내 선택 출력값(guidePrintMethods). 용지: {0}, 선택 출력 값: {1}", paperSize, String.Join(",", ServiceRequestArgument.Prescription.guidePrintMethods));
            var dstServices = new List<string>();

            // Methods are handled in the order given. "PBPAPR" adds nothing when the paper size is
            // neither A4 nor B5, and unknown methods are ignored.
            foreach (string guidePrinMethod in ServiceRequestArgument.Prescription.guidePrintMethods)
            {
                if (guidePrinMethod.Equals("PGENVL"))
                {
                    dstServices.Add("DTS_ENVL");
                }
                else if (guidePrinMethod.Equals("PBPAPR"))
                {
                    if (paperSize != null && paperSize.Equals("A4"))
                    {
                        dstServices.Add("DTS_A4");
                    }
                    else if (paperSize != null && paperSize.Equals("B5"))
                    {
                        dstServices.Add("DTS_B5");
                    }
                }
                else if (guidePrinMethod.Equals("NONE")) //의료기관서비스는 제공안함을 선택했을 경우 지금까지 담아 둔것 전부 삭제시킨다
                {
                    // "NONE" ends the scan and throws away any codes collected so far. For
                    // example, ["PGENVL","NONE"] returns an empty list, while ["NONE","PGENVL"]
                    // also stops at once and returns empty.
                    if (dstServices.Count <= 0) break;
                    dstServices.Clear();
                    break;
                }
            }
            return dstServices;
        }

        /// <summary>
        /// 헬스네비 서비스의 선호 출력방식 확인
        /// 약국 프로그램에서 추가된 헬스네비 출력 서비스 옵션을 확인해준다
        /// 고객이 서비스 종류(DTS or HNS)를 인증 요청해도 의료기관 출력에서 결정 다시 판단해준다
        /// </summary>
        /// <returns>&lt;P class='tidy'&gt; pelmerelServiceCode<br></br>
        /// pelmerelPrintFlag : null - CDP 단말기에 헬스네비 출력 방식을 약국 프로그램에서 결정<br></br>
        /// null이 아닌 경우 - 헬스네비 제공 서비스 필수 여부에 따라 on/off<br></br></P>
        /// </returns>
        private string CheckHnsServicePresent(string paperSize)
        {
            if (string.IsNullOrEmpty(ServiceRequestArgument.Prescription.pelmerelPrintFlag)) //처방전정보 CDP에 신규필드를 값이 없으면
            {
                // Any flag other than "Y" or "N" also ends as null, which makes the caller fall
                // back to the terminal configuration.
                return null; //호출쪽을 null이 온 경우 CDP 단말기 설정으로 적용된다
            }
            string pelmerelServiceCode = null;
            if (ServiceRequestArgument.Prescription.pelmerelPrintFlag.Equals("Y"))
            {
                _logger.Info("약국 프로그램에서 헬스네비 출력을 반드시 제공해야 할 서비스로 설정함.");
                // Even with "Y", a paper size that is not A4 or B5 leaves the code null. The
                // caller then treats Health Navi as undecided.
                if (paperSize != null && paperSize.Equals("A4"))
                    pelmerelServiceCode = "HNS_A4";
                else if (paperSize != null && paperSize.Equals("B5"))
                    pelmerelServiceCode = "HNS_B5";
            }
            else if (ServiceRequestArgument.Prescription.pelmerelPrintFlag.Equals("N"))
            {
                pelmerelServiceCode = String.Empty; // 헬스네비는 출력하지 않도록
            }
            return pelmerelServiceCode;
        }
    }
}
