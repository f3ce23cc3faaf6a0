/*
 * Checks the prescription and its drug list on the request argument before the service proceeds,
 * and rewrites two fields in place. The checks run in a fixed order and stop at the first failure,
 * leaving a Korean reason text in additionalErrorDesc. DoWork then marks the shared
 * PharmServiceResult as failed with REQUEST_VALUE_ERROR, appends the reason in brackets and throws
 * PharmServiceException. Because the two check methods are joined with a short-circuit OR, the
 * drug list is examined only after every prescription check passes.
 */
using Evdevio.Args;
using Evdevio.Exception;
using Evdevio.Global;
using Evdevio.Util;
using slf4net;

namespace Evdevio.Worker.Service
{
    /// <summary>
    /// 처방전값 체크 Worker Class.
    /// </summary>
    internal class PrescriptionValueChecker : AbstractServiceWorker
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(PrescriptionValueChecker));

        /// <summary>
        /// Holds the reason for the most recent failed check; it is written only by the check
        /// methods and is meaningful only after one of them has returned false.
        /// </summary>
        private string additionalErrorDesc;

        internal PrescriptionValueChecker(ref ServiceRequestArgument serviceRequestArgument,
            ref ServiceProcessResult serviceProcessResult) :
            base(ref serviceRequestArgument, ref serviceProcessResult)
        {

        }
        /// <summary>
        /// 추상클래스 AbstractServiceWorker의 추상메쏘드 DoWork를 오버라이드합니다.
        /// 이 DoWork 메쏘드는 프로세스에 전달할 요청 아규멘트의 값을 체크합니다.
        /// 처방전 값 및 처방전의약품값들을 체크하고, 누락 또는 오류를 발견할 경우 로깅을 수행하고 예외처리합니다.
        /// </summary>
        protected override void DoWork()
        {
            // Short-circuit order matters: if a prescription check fails,
            // checkPrescriptionDrugValues never runs, so null drug codes are not replaced with
            // empty strings on that path.
            if (!checkPrescriptionValues() || !checkPrescriptionDrugValues())
            {
                _logger.Info("[DoWork] 요청값에 에러가 있습니다 - {0}", additionalErrorDesc);
                var psr = ServiceProcessResult.PharmServiceResult;
                psr.serviceResult = "F";
                psr.reasonCode = (int)ServiceResultCode.REQUEST_VALUE_ERROR;
                psr.reasonDescription =
                    ServiceResultDescription.GetServiceResultDescription(ServiceResultCode.REQUEST_VALUE_ERROR);
                // The final description is the standard REQUEST_VALUE_ERROR text followed by the
                // reason in square brackets, e.g. "...[환자명이 제공되지 않았습니다]" when the patient name is
                // missing.
                psr.reasonDescription += "[" + additionalErrorDesc + "]";

                // Throwing ends the worker; the exception carries the filled-in failure result and
                // this class's name.
                throw new PharmServiceException(psr, GetType().Name, null);
            }
        }
        private bool checkPrescriptionValues()
        {
            //Prescription
            var p = ServiceRequestArgument.Prescription;
            if (string.IsNullOrEmpty(p.receiptNo))
            {
                additionalErrorDesc = "영수증번호가 제공되지 않았습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.patientName))
            {
                additionalErrorDesc = "환자명이 제공되지 않았습니다";
                return false;
            }
            // The birthday must be exactly six characters, all digits; a five-character value or
            // one containing a hyphen fails this check.
            if (string.IsNullOrEmpty(p.patientBirthDay)
                || p.patientBirthDay.Length != 6 || !ValidationUtil.IsAllDigits(p.patientBirthDay))
            {
                additionalErrorDesc = "환자생년월이 제공되지 않았거나, 형식(YYMMDD)에 맞지 않습니다";
                return false;
            }
            // Disease code is optional: null or empty passes, and only a length above 128 is
            // rejected.
            if (p.diseaseCode != null && p.diseaseCode.Length > 128)
            {
                additionalErrorDesc = "질병코드의 길이는 128자를 넘을 수 없습니다";
                return false;
            }
            // A zero dosageDays is rewritten to 1 on the request argument itself, so later workers
            // see 1; negative values are left unchanged. This rewrite happens only if the four
            // checks above passed.
            if (p.dosageDays == 0)
                p.dosageDays = 1;
            // The dispensing date must be exactly eight characters, all digits.
            if (string.IsNullOrEmpty(p.drugFillupDay)
                || p.drugFillupDay.Length != 8 || !ValidationUtil.IsAllDigits(p.drugFillupDay))
            {
                additionalErrorDesc = "조제일자가 제공되지 않았거나, 형식(YYYYMMDD)에 맞지 않습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.prescriptionIssueNo))
            {
                additionalErrorDesc = "교부번호가 제공되지 않았습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.pharmacistName))
            {
                additionalErrorDesc = "조제약사 이름이 제공되지 않았습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.hospitalName))
            {
                additionalErrorDesc = "처방전 발행 병원명이 제공되지 않았습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.hospitalOrganizationCode))
            {
                additionalErrorDesc = "처방전 발행 병원의 요양기관코드가 제공되지 않았습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.doctorName))
            {
                additionalErrorDesc = "처방전 발행 의사명이 제공되지 않았습니다";
                return false;
            }
            if (string.IsNullOrEmpty(p.doctorLicenseNo))
            {
                additionalErrorDesc = "처방전 발행 의사명의 면허번호가 제공되지 않았습니다";
                return false;
            }
            // Clinic name is optional; null passes, and up to 50 characters is accepted.
            if (p.clinicName != null && p.clinicName.Length > 50)
            {
                additionalErrorDesc = "처방전 발행 진료과명의 길이가 50자를 넘을 수 없습니다";
                return false;
            }
            return true;
        }
        private bool checkPrescriptionDrugValues()
        {
            var dl = ServiceRequestArgument.PrescriptionDrugs;
            // An empty drug list fails, so at least one drug is required.
            if (dl.Count == 0)
            {
                additionalErrorDesc = "처방약품의 개수가 한개(1 포함)이상이어야 합니다";
                return false;
            }
            foreach (PrescriptionDrug d in dl)
            {
                // A code of 16 or more characters fails; exactly 15 passes. The loop returns at
                // the first over-long code, so drugs after it are not examined.
                if (d.drugCode != null && d.drugCode.Length > 15)
                {
                    additionalErrorDesc = "약품코드 15자 이상이면 서비스 처리에 문제가 발생합니다.";
                    return false;
                }
                else if (d.drugCode == null)
                {
                    // A null drug code is replaced in place with an empty string, so code that
                    // runs after a passing check can rely on a non-null drugCode.
                    d.drugCode = "";
                }
            }
            return true;
        }
    }
}
