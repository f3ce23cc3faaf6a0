/*
 * Fills the customer and prescription sections of the service usage authorization request from the
 * loaded Customer, Doctor and prescription argument. For each drug it also decides whether the
 * drug is new to the customer and whether it was prescribed within the last 365 days. customerInfo
 * is replaced with a new object, so this worker has to run before ProvidingServiceTypeDecider;
 * otherwise the restricted codes that decider writes into customerInfo.limitedServiceType would be
 * overwritten. PreviousPrescribedDrugs and PrescribedDrugDates are read from ServiceProcessResult.
 * When they are null, every drug with a code is flagged new and none is flagged re-prescribed.
 */
using System;
using Evdevio.Entity;
using Evdevio.Message.Service;
using slf4net;

namespace Evdevio.Worker.Service
{
    /// <summary>
    /// 서비스제공을 위한 클래스인 Customer, Doctor를 우리가 원하는 형태다시 정제함
    /// </summary>
    internal class ServiceDataConverter : AbstractServiceWorker
    {
        #region Static fields

        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(ServiceDataConverter));
        #endregion

        internal ServiceDataConverter(ref ServiceRequestArgument serviceRequestArgument,
                                      ref ServiceProcessResult serviceProcessResult)
            : base(ref serviceRequestArgument, ref serviceProcessResult)
        {
        }

        protected override void DoWork()
        {
            var customer = ServiceProcessResult.Customer;
            var doctor = ServiceProcessResult.Doctor;

            //Customer Information
            var customerInfo = new CustomerInfo();

            // A customer whose id is zero or negative gets no customerKey, and that field keeps
            // its default value.
            if (customer.CustomerId > 0)
            {
                customerInfo.customerKey = customer.GetUniqueKey();
            }

            customerInfo.birthDate = customer.GetFullYearBirthDate();
            customerInfo.gender = customer.GetGenderAbbr();
            customerInfo.nativeFlag = customer.GetNativeFlag();
            customerInfo.newCustomer = customer.NewCustomer;
            // Starts as the customer's full restricted list; ProvidingServiceTypeDecider later
            // replaces it with only the DTS_ENVL and paper-size codes it collects.
            customerInfo.limitedServiceType = customer.RestrictServices; //서비스 수용자의 제한 서비스를 설정해줌

            ServiceProcessResult.ServiceUsageAuthRequest.customerInfo = customerInfo;

            //Prescription Information
            var prescriptionInfo = new PrescriptionInfo();
            Args.Prescription prescription = ServiceRequestArgument.Prescription;
            prescriptionInfo.prescriptionIssueNo = prescription.prescriptionIssueNo;
            prescriptionInfo.receiptNo = prescription.receiptNo;
            prescriptionInfo.vCode = prescription.vCode;
            prescriptionInfo.diseaseCode = prescription.diseaseCode;
            prescriptionInfo.dosageDays = prescription.dosageDays;
            prescriptionInfo.drugFillupDay = prescription.drugFillupDay;
            prescriptionInfo.insuranceFlag = prescription.insuranceFlag;
            prescriptionInfo.totalDrugCharge = prescription.totalDrugCharge;
            prescriptionInfo.patientBearingCharge = prescription.patientBearingCharge;
            prescriptionInfo.insuranceBearingCharge = prescription.insuranceBearingCharge;
            prescriptionInfo.nonInsuranceCharge = prescription.nonInsuranceCharge;
            prescriptionInfo.cardCharge = prescription.cardCharge;
            prescriptionInfo.cashReceiptCharge = prescription.cashReceiptCharge;
            prescriptionInfo.cashCharge = prescription.cashCharge;
            prescriptionInfo.cashReceiptApprovalNo = prescription.cashReceiptApprovalNo;
            prescriptionInfo.hospitalName = prescription.hospitalName;
            prescriptionInfo.hospitalOrgCode = prescription.hospitalOrganizationCode;
            prescriptionInfo.clinicName = prescription.clinicName;
            prescriptionInfo.nightTimeFlag = prescription.nightTimeFlag;
            prescriptionInfo.holidayFlag = prescription.holidayFlag;
            // Doctor key and alias come from the Doctor object, while every other prescription
            // field is copied from the request argument.
            prescriptionInfo.doctorKey = doctor.GetDoctorKey();
            prescriptionInfo.doctorAlias = doctor.GetDoctorAlias();
            prescriptionInfo.kioskFlag = prescription.kioskFlag;
            prescriptionInfo.kioskPaymentMethod = prescription.kioskPaymentMethod;
            prescriptionInfo.totalPaymentAmt = prescription.totalPaymentAmt;
            prescriptionInfo.deductionAmt1 = prescription.deductionAmt1;
            prescriptionInfo.deductionAmt2 = prescription.deductionAmt2;
            prescriptionInfo.extraTotPaymentAmt = prescription.extraTotPaymentAmt;
            prescriptionInfo.patriotReductionAmt = prescription.patriotReductionAmt;

            // One DrugUsageInfo is built per prescribed drug, in the argument's order.
            var prescribedDrugInfos = new System.Collections.Generic.List<DrugUsageInfo>();
            DrugUsageInfo prescribedDrugInfo;

            foreach (var prescriptionDrug in ServiceRequestArgument.PrescriptionDrugs)
            {
                prescribedDrugInfo = new DrugUsageInfo();
                prescribedDrugInfo.drugCode = prescriptionDrug.drugCode;
                prescribedDrugInfo.alterDrugCode = prescriptionDrug.alterDrugCode;
                prescribedDrugInfo.drugName = prescriptionDrug.drugName;
                prescribedDrugInfo.drugTakingAmount = prescriptionDrug.drugTakingAmount;
                prescribedDrugInfo.drugTakingCountAday = prescriptionDrug.drugTakingCountAday;
                prescribedDrugInfo.drugTakingDays = prescriptionDrug.drugTakingDays;
                prescribedDrugInfo.drugUnitPrice = prescriptionDrug.drugUnitPrice;
                prescribedDrugInfo.reimburseFlag = prescriptionDrug.reimburseFlag; //1(급여)/2(비급여)
                prescribedDrugInfo.payAllFlag = prescriptionDrug.payAllFlag; //전액본인부담표시 : 1(N)일때 전액본인부담 아닌것, 2(Y) 전액본인부담

                //신규의약품 여부 설정
                if (!string.IsNullOrEmpty(prescribedDrugInfo.drugCode))
                {
                    // A drug gets "N" only when its code is in the previously prescribed drugs; a
                    // drug with an empty code gets no newDrugFlag at all.
                    if (ServiceProcessResult.PreviousPrescribedDrugs != null &&
                        ServiceProcessResult.PreviousPrescribedDrugs.Contains(prescriptionDrug.drugCode))
                    {
                        prescribedDrugInfo.newDrugFlag = "N";
                    }
                    else
                    {
                        prescribedDrugInfo.newDrugFlag = "Y";
                    }
                }

                // 재처방 의약품(365일 이내 처방의약품) 필드 및 데이터 추가
                var koreanCultureInfo = new System.Globalization.CultureInfo("ko-KR");
                const string dateFormat = "yyyyMMdd";
                // Defaults to "0" for every drug, including drugs with an empty code, which never
                // enter the date check.
                prescribedDrugInfo.represcribedDrugFlag = "0";

                //최근 365일 처방 약품목록이 있으면
                if (!string.IsNullOrEmpty(prescribedDrugInfo.drugCode) && ServiceProcessResult.PrescribedDrugDates != null)
                {
                    //약품코드가 리스트안에 처방일자가 있는지 확인한다
                    foreach (var pharmDrinkDate in ServiceProcessResult.PrescribedDrugDates)
                    {
                        // Only the first entry with the same code decides the flag, because both
                        // outcomes break the loop. A first match dated 400 days ago leaves "0"
                        // even if a later entry is 30 days old; a first match dated 30 days ago
                        // sets "1".
                        if (!pharmDrinkDate.DrugCode.Equals(prescriptionDrug.drugCode)) continue;
                        // A date that is not in yyyyMMdd form makes ParseExact throw
                        // FormatException, which ends DoWork before the request is stored.
                        var prescriptDate = DateTime.ParseExact(pharmDrinkDate.PrescriptDate, dateFormat,
                                                                koreanCultureInfo);
                        //365일 이내 처방의약품인 경우에만 재처방 의약품 설정
                        if (!((DateTime.Now - prescriptDate).TotalDays <= 365)) break;
                        prescribedDrugInfo.represcribedDrugFlag = "1";
                        break;
                    }
                }

                prescribedDrugInfos.Add(prescribedDrugInfo);
            }

            prescriptionInfo.prescriptionDrugList = prescribedDrugInfos;
            ServiceProcessResult.ServiceUsageAuthRequest.prescriptionInfo = prescriptionInfo;

            // The content supply history is copied across unchanged; ReissueServiceAuthWorker
            // reads the same ServiceProcessResult.ContentSupplyHistorySummary for its reissue
            // request.
            ServiceProcessResult.ServiceUsageAuthRequest.contentSupplyHistorySummaryList =
                ServiceProcessResult.ContentSupplyHistorySummary;
        }
    }
}
