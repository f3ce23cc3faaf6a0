/*
 * Holds one prescription's data as plain settable properties: receipt and patient details, dosage,
 * the split of charges and payments, pharmacist, hospital, clinic and doctor, print and kiosk
 * options, and the added payment and below-100 amounts. No logic lives here, so any check on the
 * values is left to whoever fills or reads the object.
 */
using Evdevio.Message.Service;

namespace Evdevio.Args
{
    public class Prescription
    {
        public string version { get; set; }
        public string receiptNo { get; set; }
        public string patientName { get; set; }
        public string patientBirthDay { get; set; }
        /// <summary>
        /// A single char, so only one character fits; when never set it holds '\0'.
        /// </summary>
        public char firstDigitOfRegNo { get; set; }
        public string diseaseCode { get; set; }
        public int dosageDays { get; set; }
        public string drugFillupDay { get; set; }
        /// <summary>
        /// The charge fields are whole-number ints with no fractional part, and nothing here ties
        /// the parts to this total.
        /// </summary>
        public int totalDrugCharge { get; set; }
        public int patientBearingCharge { get; set; }
        public int insuranceBearingCharge { get; set; }
        public int nonInsuranceCharge { get; set; }
        public int cardCharge { get; set; }
        public int cashReceiptCharge { get; set; }
        public int cashCharge { get; set; }
        public string cashReceiptNo { get; set; }
        public string cashReceiptApprovalNo { get; set; }
        public string prescriptionIssueNo { get; set; }
        public string pharmacistName { get; set; }
        public string hospitalName { get; set; }
        public string hospitalOrganizationCode { get; set; }
        public string clinicName { get; set; }
        public string doctorName { get; set; }
        public string doctorLicenseNo { get; set; }

        public string vCode { get; set; }
        public string insuranceFlag { get; set; }
        public string nightTimeFlag { get; set; }
        public string holidayFlag { get; set; }
        /// <summary>
        /// An array, so it is null until set; readers must handle a missing array as well as an
        /// empty one.
        /// </summary>
        public string[] guidePrintMethods { get; set; }
        public string pelmerelPrintFlag { get; set; }
        public string optionImgLocalPath { get; set; }
        
        public string kioskFlag { get; set; }
        public string kioskPaymentMethod { get; set; }
        public int kioskPaymentAmount { get; set; }

        // 100원 미만은 절사한 금액 - signature V16.1 added
        public int totalPaymentAmt { get; set; }
        public int deductionAmt1 { get; set; }
        public int deductionAmt2 { get; set; }
        public int extraTotPaymentAmt { get; set; }
        public int patriotReductionAmt { get; set; }


        // DB에만 저장하는 항목 - 연말부터 화면에 입력받고 전송한다 - subscription V16.1 added
        public int totalAmtBelow100 { get; set; }
        /// <summary>
        /// Like totalAmtBelow100, a plain int defaulting to 0 when not filled in.
        /// </summary>
        public int patientAmtBelow100 { get; set; }
        public int insuranceAmtBelow100 { get; set; }
    }
}
