/*
 * Bodies for NAV-SVC-MSG. Send-prefixed ids carry a PelmerelServiceRequest of a Prescription plus
 * its drug array, and other ids carry a PelmerelServiceResponse wrapping a PharmServiceResult.
 * BriefPrescription holds eighteen Prescription values under short names. It converts both ways by
 * plain field-by-field assignment.
 */
using System;
using System.IO.Compression;
using System.Web.Script.Serialization;
using Evdevio.Args;
using Evdevio.Data.Model;

namespace Evdevio.Message.Internal
{
    public class BriefPrescription
    {
        public string rcptNo { get; set; }
        public string birthDay { get; set; }
        /// <summary>
        /// A single Char, so a default instance holds '\0' rather than null.
        /// </summary>
        public Char regNo { get; set; }
        public string fillUpDay { get; set; }
        public int totAmt { get; set; }
        public int patientAmt { get; set; }
        public int insurAmt { get; set; }
        public int noInsurAmt { get; set; }
        public int cardAmt { get; set; }
        public int cashRcpAmt { get; set; }
        public int cashAmt { get; set; }
        public string cashRcpNo { get; set; }
        public string cashRcpAppNo { get; set; }
        public string issuNo { get; set; }
        public string nightTimeFlag { get; set; }
        public string holidayFlag { get; set; }
        public string optImgPath { get; set; }
        public string pharmacistName { get; set; }

        public BriefPrescription()
        {

        }

        /// <summary>
        /// Copies eighteen values from p by assignment; p must not be null.
        /// </summary>
        public BriefPrescription(Prescription p)
        {
            rcptNo = p.receiptNo;
            birthDay = p.patientBirthDay;
            regNo = p.firstDigitOfRegNo;
            fillUpDay = p.drugFillupDay;
            totAmt = p.totalDrugCharge;
            patientAmt = p.patientBearingCharge;
            insurAmt = p.insuranceBearingCharge;
            noInsurAmt = p.nonInsuranceCharge;
            cardAmt = p.cardCharge;
            cashRcpAmt = p.cashReceiptCharge;
            cashAmt = p.cashCharge;
            cashRcpNo = p.cashReceiptNo;
            cashRcpAppNo = p.cashReceiptApprovalNo;
            issuNo = p.prescriptionIssueNo;
            nightTimeFlag = p.nightTimeFlag;
            holidayFlag = p.holidayFlag;
            optImgPath = p.optionImgLocalPath;
            pharmacistName = p.pharmacistName;
        }

        /// <summary>
        /// Inverse of the Prescription constructor. Round-tripping a Prescription through
        /// BriefPrescription gives a new object with the same eighteen values.
        /// </summary>
        public Prescription toPrescription()
        {
            Prescription p = new Prescription()
            {
                receiptNo = this.rcptNo,
                patientBirthDay = this.birthDay,
                firstDigitOfRegNo = this.regNo,
                drugFillupDay = this.fillUpDay,
                totalDrugCharge = this.totAmt,
                patientBearingCharge = this.patientAmt,
                insuranceBearingCharge = this.insurAmt,
                nonInsuranceCharge = this.noInsurAmt,
                cardCharge = this.cardAmt,
                cashReceiptCharge = this.cashRcpAmt,
                cashCharge = this.cashAmt,
                cashReceiptNo = this.cashRcpNo,
                cashReceiptApprovalNo = this.cashRcpAppNo,
                prescriptionIssueNo = this.issuNo,
                nightTimeFlag = this.nightTimeFlag,
                holidayFlag = this.holidayFlag,
                optionImgLocalPath = this.optImgPath,
                pharmacistName = this.pharmacistName
            };

            return p;
        }
    }

    public class PelmerelServiceRequest
    {
        public Prescription Prescription { get; set; }
        /// <summary>
        /// An array rather than a list; it stays null when the JSON leaves it out.
        /// </summary>
        public PrescriptionDrug[] PrescriptionDrugs { get; set; }

        public PelmerelServiceRequest()
        {
        }
    }

    public class PelmerelServiceResponse
    {
        public PharmServiceResult PharmServiceResult { get; set; }

        public PelmerelServiceResponse()
        {
        }
    }
}
