using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Evdevio.Util
{
    public class TokenValueTranslator
    {
        /// <summary>
        /// Lists only three of the tokens below. The replacement routine uses its table's keys, not
        /// this array.
        /// </summary>
        public static string[] TokenTable = new string[] { TOKEN_CUSTOMER_NAME, TOKEN_DOCTOR_NAME, TOKEN_CASH_RECEIPT_NO };

        public const string TOKEN_CUSTOMER_NAME = "customerName";
        public const string TOKEN_DOCTOR_NAME = "doctorName";
        public const string TOKEN_CASH_RECEIPT_NO = "cashReceiptNo";
        public const string TOKEN_OPTION_IMG_PATH = "optionImgPath";

        public const string TOKEN_PATIENT_BDAY_NO = "patientBdayNo";

        public const string TOKEN_TOTAL_DRUG_AMT = "totalDrugCharge";
        public const string TOKEN_PATIENT_AMT = "patientBearingCharge";
        public const string TOKEN_INSURANCE_AMT = "insuranceBearingCharge";
        public const string TOKEN_NON_INSURANCE_AMT = "nonInsuranceCharge";
        public const string TOKEN_CARD_AMT = "cardCharge";
        public const string TOKEN_CASH_RCPT_AMT = "cashReceiptCharge";
        public const string TOKEN_CASH_AMT = "cashCharge";
        public const string TOKEN_TOTAL_AMT = "totalCharge";
        public const string TOKEN_KIOSK_AMOUNT = "kioskPaymentAmount";
        public const string TOKEN_PHARMACIST_NAME = "pharmacistName";

        /// <summary>
        /// Replaces each "$key$" in content with its value, one key at a time in dictionary order.
        /// A value that itself contains "$otherKey$" may be replaced again by a later key.
        /// </summary>
        public static string ChangeTokenToValue(string content, Dictionary<string, string> tokenValueTable)
        {
            string resultContent = content;
            string token = string.Empty;

            foreach (string tokenKey in tokenValueTable.Keys) {
                // The key is inserted into the regex unescaped, so keys must not contain regex
                // metacharacters. A "$" in a value is read as a substitution pattern by
                // Regex.Replace.
                token = "\\$" + tokenKey + "\\$";
                resultContent = Regex.Replace(resultContent, token, tokenValueTable[tokenKey]);
            }

            return resultContent;
        }
    }
}
