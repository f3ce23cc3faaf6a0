using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    /// <summary>
    /// Sent with service authorization. Amounts are int, so whole units only within the 32-bit
    /// range. Nothing here checks that the parts add up to the totals.
    /// </summary>
    public class PrescriptionInfo
    {
        public string uniqueKey; //(sQL) a7.sCREATE_KEY,     //처방전 유일키
        public string receiptNo; //(sQL) a7.sCUST_RCV_NO,    //원외처방전 교부번호
        public string vCode; //(sQL) a7.sCUST_V_CD,      //횟수인정특정기호
        public string diseaseCode; //(sQL) a7.sCUST_DZ_CD,     //상병코드
        public int dosageDays; //(sQL) a7.lUSE_DAYCNT,     //투약일수
        public string drugFillupDay; //(sQL) a7.sDRUG_PRESC_YMD, //조제완료일
        public string insuranceFlag; //(sQL) a7.sINSUR_FLAG,     //보험적용여부

        public int totalDrugCharge; //(sQL) a7.lPAYMENT_TOT_AMT,//약제비용 총액
        public int patientBearingCharge; //(sQL) a7.lPETENT_TOT_AMT,//본인부담금 총액
        public int insuranceBearingCharge; //(sQL) a7.lCROTON_TOT_AMT,//보험자부담금 총액
        public int nonInsuranceCharge; //(sQL) a7.lNO_INSUR_AMT,      //비급여금액
        public int cardCharge; //(sQL) a7.lCARD_AMT,          //카드금액
        public int cashReceiptCharge; //(sQL) a7.lRCP_AMT,           //현금영수증금액
        public int cashCharge; //(sQL) a7.lCASH_AMT,          //현금금액
        public string cashReceiptApprovalNo; //(sQL) a7.sRCP_NO,            //현금영수증승인번호

        public string prescriptionIssueNo; //(sQL) a2.sORG_PRESC_NO,   //의료기관교부번호 .4.16 사스전용 MyCall에서 글자수 제한(최대 64)으로 인해 컬럼명 및 의미 변경: 원문번호 --> 의료기관교부번호
        public string hospitalName; //(sQL) a4.sORG_NM,         //의료기관명
        public string hospitalOrgCode; //(sQL) a4.sORG_CD,         //의료기관코드
        public string clinicName; //(sQL) a1.sCOS_NM,         //의뢰진료과
        public string doctorKey; //(sQL) a2.sEMPLOYEE_KEY,   //의사일치키
        public string doctorAlias; //(sQL) a2.sEMPLOYEE_ALIAS, //의사변경키
        public List<DrugUsageInfo> prescriptionDrugList; //처방약품리스트

        /// <summary>
        /// Sent as an int, and 9 is a valid value, so do not treat the range as 0 to 4.
        /// </summary>
        public int medicalCategory; //(sQL) a7.sMED_TYP,      //진료형태 -- 0: 일반의원, 1: 보건기관, 2: 요양기관약사, 3: 기타약국, 4: 의약분업제외처방 or 조제, 9:약국화상상담
        public string hospitalZipCode; //(sQL) a4.sORG_POST_NO,    //의료기관 우편번호

        public int medicalSubject; //(sQL) a7.sMED_TRT,     // 의뢰진료과목 코드 ---- 의원/한방/치과 선택시
        /// <summary>
        /// Holds letter codes such as M or B, not Y/N.
        /// </summary>
        public string nightTimeFlag; //(sQL) a7.sMIDNIGHT_YN   // 야간조제여부 --M:시초과금액/시외부가산 -- B: 시초과금액
        /// <summary>
        /// Holds letter codes such as M or H, not Y/N.
        /// </summary>
        public string holidayFlag; //(sQL) a7.sHOLIDAY_YN    // 공휴일 구분 --M:공휴일부가산/가산금액 -- H:공휴일추가금액
        public string kioskFlag; //(sQL) a7.sKIOSK_YN,     // '무인수납기' 결제여부[0:일반약국수납, 1:무인수납기 결제]
        /// <summary>
        /// null and a single space mean different things, so do not trim or default this field.
        /// </summary>
        public string kioskPaymentMethod; //(sQL) a7.sPAY_METHOD,   //결재수단 -- 'C' : 카드결제, 'R' : 현금영수증, null : 일반현금, ' ' : 결제안함
        public int totalPaymentAmt; //(sQL) a7.lINSUR_TOT_AMT,   //보험적용 총액
        public int deductionAmt1; //(sQL) a7.lDDT_AMT_1,    //상병할인금액
        public int deductionAmt2; //(sQL) a7.lDDT_AMT_2,    //의료급여 1~2종 금액 차감 본인부담금액
        public int extraTotPaymentAmt; //(sQL) a7.lEXTRA_TOT_AMT,   //본인부담비급여합계
        public int patriotReductionAmt; //(sQL) a7.lPATRIOT_AMT,   //보훈감면금액
    }
}
