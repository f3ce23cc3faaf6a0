/*
 * Builds a customer record from a prescription and derives a masked display name and a hashed
 * identity key from it. The prescription constructor copies the name, the birth date and the
 * registration digit into GenderCode, then masks the name, so the mask step must come after Name
 * is set. GetUniqueKey joins the name with a century-expanded birth date, a gender letter and a
 * native flag, all derived from that one digit by the static helpers, and hashes the joined text.
 */
using Evdevio.Args;
using Evdevio.Encrypt;
using System;
using System.Collections.Generic;
using System.Text;

namespace Evdevio.Entity {
    public class Customer {

        public Customer() {
            // -1 stands for no assigned id; both constructors start from it.
            CustomerId = -1;
        }

        public Customer(Prescription prescription) {
            CustomerId = -1;
            this.Name = prescription.patientName;
            this.BirthDate = prescription.patientBirthDay;
            this.GenderCode = prescription.firstDigitOfRegNo.ToString();
            makeMaskedName();
        }

        public string NewCustomer { get; set; } = "N";

        public string Name { get; set; }

        public string BirthDate { get; set; }

        public string GenderCode { get; set; }

        public long CustomerId { get; set; }

        public List<string> RestrictServices { get; set; }

        public string Memo { get; set; }

        public string LatestVisitDate { get; set; }

        //사용자의 이름을 추정할 수 없도록 마스킹시킨 이름
        public string MaskedName { get; set; }


        //마스킹 이름  만들기
        //ex) 홍길동 -> 홍■동
        //    홍길 -> 홍■
        private void makeMaskedName() {
            StringBuilder sbMaskedName = new StringBuilder();
            if (string.IsNullOrEmpty(Name)) {
                MaskedName = "이름없음";
                return;
            }
            if (Name.Length <= 2) {
                // A one-character name still gets a mark, e.g. A becomes A■.
                sbMaskedName.Append(Name[0]).Append("■");
            } else if (Name.Length > 2 && Name.Length < 5) {
                // Three or four characters keep everything from index 2, e.g. ABCD becomes A■CD.
                sbMaskedName.Append(Name[0]).Append("■").Append(Name.Substring(2));
            } else {//5글자 이상은 없다고 보지만 혹시 모르니..
                // Five or more characters hide two of them, e.g. ABCDE becomes A■■DE.
                sbMaskedName.Append(Name[0]).Append("■■").Append(Name.Substring(3));
            }
            MaskedName = sbMaskedName.ToString();
        }


        /// <summary>
        /// NorlaDor 에서 사용하는 고유키값이다.
        /// 이름 + 년월일 + 남여구분코드 + 내외국인구분코드 를 일련의 스트링으로 만들고 SHA256을 적용한 문자열 
        /// </summary>
        /// <returns></returns>
        public string GetUniqueKey() {

            return MakeUniqueKey(this.Name, GetFullYearBirthDate(), GetGenderAbbr(), GetNativeFlag());

        }

        public string GetFullYearBirthDate() {
            return IdentifyFullYearBirthday(this.GenderCode, this.BirthDate);
            
        }
        

        public string GetGenderAbbr() {

            return IdentifyGender(this.GenderCode);
        }

        public string GetNativeFlag() {

            return IdentifyNative(this.GenderCode);
        }

        public static string MakeUniqueKey(string name, string birthday, string genderAbbr, string nativeFlag) {
            StringBuilder sb = new StringBuilder();
            // No separators are added, so only the joined text decides the key.
            sb.Append(name).Append(birthday).Append(genderAbbr).Append(nativeFlag);
            return HashKeyGenerator.GenerateSHA256HashKey(sb.ToString());
        }

        public static string IdentifyFullYearBirthday(string genderCode, string birthDate) {
            string fullYearBirthDate = string.Empty;

            // int.Parse throws on null or non-numeric text, and all three helpers parse the code,
            // so GetUniqueKey needs a numeric GenderCode.
            int genderCodeNumber = int.Parse(genderCode);
            switch (genderCodeNumber) {
                case 1:
                case 2:
                case 5:
                case 6:
                    fullYearBirthDate = "19" + birthDate;
                    break;
                case 3:
                case 4:
                case 7:
                case 8:
                    fullYearBirthDate = "20" + birthDate;
                    break;
                default:
                    // Codes outside 1 to 8, such as 0 or 9, take the century from the first two
                    // digits of the current year minus the two-digit year prefix; birthDate then
                    // needs at least two characters.
                    int currentCentury = DateTime.Now.Year - int.Parse(birthDate.Substring(0, 2));
                    fullYearBirthDate = currentCentury.ToString().Substring(0, 2) + birthDate;
                    break;
            }
            return fullYearBirthDate;
        }

        public static string IdentifyGender(string genderCode) {
            string genderAbbr = string.Empty;
            int genderCodeNumber = int.Parse(genderCode);
            // Odd codes 1 to 9 give M; every other parsed value, including 0 and negatives, gives
            // F.
            switch (genderCodeNumber) {
                case 1:
                case 3:
                case 5:
                case 7:
                case 9:
                    genderAbbr = "M";
                    break;
                default:
                    genderAbbr = "F";
                    break;
            }
            return genderAbbr;
        }

        public static string IdentifyNative(string genderCode) {
            string nativeAbbr = string.Empty;
            int genderCodeNumber = int.Parse(genderCode);

            // && binds before ||, so this reads as 0 to 4, or exactly 9; 5 to 8 and any value out
            // of range give N.
            if (genderCodeNumber >= 0 && genderCodeNumber < 5 || genderCodeNumber == 9) {
                nativeAbbr = "Y";//내국인
            } else {
                nativeAbbr = "N";//외국인(이민자)
            }
            return nativeAbbr;

        }
    }
}
