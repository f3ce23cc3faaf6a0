/*
 * Re-requests service authorization for an already served record, with no prescription JSON.
 * DoExecute copies the record's day, sequence, customer, doctor and content history into a fresh
 * ServiceProcessResult and builds the auth request from ServiceReadyWorker's credentials plus the
 * given service list. It then runs ReissueServiceAuthWorker, ServiceAuthResultHandlingWorker and
 * ServiceClosingWorker in that order on one shared argument and result; the last two reuse the
 * auth worker's PharmHttpAgent. A PharmServiceException supplies its own result, and a
 * PharmException becomes a failure with code 102.
 */
using Evdevio.Args;
using Evdevio.Record;
using Evdevio.Worker.Service;
using slf4net;
using System;
using System.Collections.Generic;

namespace Evdevio.Manager.Service
{
    public class HNReissueServiceManager : BaseManager
    {

        public PharmServiceResult PharmServiceResult { get; set; }

        private ServicePresentRecord ServiceRecord;
        private List<string> ReissueServiceList;

        public HNReissueServiceManager(ServicePresentRecord serviceRecord, List<string> reissueServiceList)
            : base()
        {
            this.ServiceRecord = serviceRecord;
            this.ReissueServiceList = reissueServiceList;
        }

        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(HNServiceManager));

        protected override void DoExecute()
        {

            Prescription prescription = this.ServiceRecord.Prescription;
            // The drug list stays empty, so the workers see only the stored prescription.
            List<PrescriptionDrug> prescriptionDrugs = new List<PrescriptionDrug>();
            ServiceRequestArgument serviceArgument = new ServiceRequestArgument(ref prescription, ref prescriptionDrugs);

            ServiceProcessResult result = new ServiceProcessResult();
            // Read once, before any worker runs, and not again afterwards. On success the caller
            // gets this object with whatever the workers wrote into it; only the catch blocks swap
            // it.
            PharmServiceResult = result.PharmServiceResult;

            try
            {

                // service Params
                result.ServiceDay = ServiceRecord.ServiceDay;
                result.ServiceSequence = ServiceRecord.ServiceSequence;

                result.ServiceUsageAuthRequest.serviceAuthInfo = ServiceReadyWorker.GetCredentialInfo();
                // The reissue list replaces whatever request types the returned credential info
                // held.
                result.ServiceUsageAuthRequest.serviceAuthInfo.requestServiceTypeList = ReissueServiceList;
                result.ServiceUsageAuthRequest.serviceAuthInfo.dtsDirectPrintFlag = "Y"; // 헬스네비에서는 우선 Default Y


                 result.Customer = new Entity.Customer();
                 result.Customer.CustomerId = ServiceRecord.CustomerId;
                 result.Customer.Name = ServiceRecord.CustomerName;
                 result.Customer.GenderCode = ServiceRecord.CustomerGenderCode;
                 result.Customer.BirthDate = ServiceRecord.CustomerBirthDate;

                 //Doctor Info 처방 DB에서 구해진다.
                 result.Doctor = new Entity.Doctor();
                 result.Doctor.DoctorName = ServiceRecord.DoctorName;
                 result.Doctor.DoctorLicenseNo = ServiceRecord.DoctorLicenseNo;
                 result.Doctor.HospitalName = ServiceRecord.HospitalName;
                 result.Doctor.HospitalOrgCode = ServiceRecord.HospitalOrgCode;


                result.ContentSupplyHistorySummary = ServiceRecord.ContentSupplyHistorySummaryList;

                Message.Service.CustomerInfo customer = new Message.Service.CustomerInfo();
                // Dashes are stripped, so YYYY-MM-DD becomes YYYYMMDD. A null CustomerBirthday
                // throws NullReferenceException here, which neither catch below handles.
                customer.birthDate = ServiceRecord.CustomerBirthday.Replace("-", "");
                customer.gender = Entity.Customer.IdentifyGender(ServiceRecord.CustomerGenderCode);
                customer.nativeFlag = Entity.Customer.IdentifyNative(ServiceRecord.CustomerGenderCode);
                // Gender and native flag both come from the gender code and must be set first,
                // because the key is built from name, compacted birth date, gender and native
                // flag.
                customer.customerKey = Entity.Customer.MakeUniqueKey(ServiceRecord.CustomerName, customer.birthDate, customer.gender, customer.nativeFlag);
                customer.limitedServiceType = null;
                result.ServiceUsageAuthRequest.customerInfo = customer;


                // Each worker takes the argument and result by ref and runs in this order. An
                // exception from any of them skips the remaining ones.
                ReissueServiceAuthWorker serviceAuthWorker = new ReissueServiceAuthWorker(ref serviceArgument, ref result);
                serviceAuthWorker.Work();


                ServiceAuthResultHandlingWorker serviceAuthWResultHandlingWorker = new ServiceAuthResultHandlingWorker(ref serviceArgument, ref result );

                // pharmhttp 공유 하기 위해서
                serviceAuthWResultHandlingWorker.IsSelfRequest = true;
                serviceAuthWResultHandlingWorker.PharmHttpAgent = serviceAuthWorker.PharmHttpAgent;

                serviceAuthWResultHandlingWorker.Work();



                ServiceClosingWorker serviceClosingWorker = new ServiceClosingWorker(ref serviceArgument, ref result);
                // Closing takes the agent straight from the auth worker, not from the result
                // handler, and is also flagged as a self request.
                serviceClosingWorker.PharmHttpAgent = serviceAuthWorker.PharmHttpAgent;
                serviceClosingWorker.IsSelfRequest = true;
                serviceClosingWorker.Work();

            }
            catch (Exception.PharmServiceException serviceException)
            {
                // The exception's own result is reported unchanged; only its inner exception and
                // message are logged.
                PharmServiceResult = serviceException.PharmServiceResult;
                _logger.Error(serviceException.InnerException, serviceException.Message);
            }
            catch (Exception.PharmException jsonException)
            {
                // A PharmException becomes code 102, with the message appended in brackets. Other
                // exception types are not caught and leave DoExecute.
                PharmServiceResult = new PharmServiceResult();
                PharmServiceResult.serviceResult = "F";
                PharmServiceResult.reasonCode = 102;
                PharmServiceResult.reasonDescription = Global.ServiceResultDescription.GetServiceResultDescription(Global.ServiceResultCode.JSON_INVALID_OPERATION);
                PharmServiceResult.reasonDescription += "[" + jsonException.Message + "]";
                _logger.Error("JSON Invalid Operation Exception Occured ", jsonException);
            }
        }
    }
}
