using Evdevio.Args;
using Evdevio.Encrypt;
using Evdevio.Util;
using System.Collections.Generic;
using System.Text;

namespace Evdevio.Entity {

    public class Doctor {

        //병원명
        public string HospitalName { get; set; }
        //의료기관 기호
        public string HospitalOrgCode { get; set; }

        //병원의 우편번호(겐내부 코드)
       public string HospitalZipCode { get; set; }

        //의사명
        public string DoctorName { get; set; }

        //면허번호
        public string DoctorLicenseNo { get; set; }

        //진료과목
        public int MedicalSubject { get; set; }

        //진료 구분
        public int MedicalCategory { get; set; }

        //의원명
        public string ClinicName { get; set; }

        //의사가 제공할 수 없는 서비스명 목록
        public List<string> LimitedServices { get;  set; }

        public void FindNorladorPanelData() {

        }

        public Doctor() {

        }
        public Doctor(Prescription prescription) {

            this.DoctorName = prescription.doctorName;
            this.DoctorLicenseNo = prescription.doctorLicenseNo;
            this.ClinicName = prescription.clinicName;
            this.HospitalName = prescription.hospitalName;
            this.HospitalOrgCode = prescription.hospitalOrganizationCode;
            
        }

        /// <summary>
        /// NorlaDor 에서 사용하는 고유키값이다.
        ///기관기호를 처리하여 키값을 생성해 낸다.
        ///기관기호의 앞뒤 두글자씩을 면허번호 앞뒤 두글자와 교차하고, 그 값에 암호화 키 값을 추가하여 SHA256 처리하여 문자열
        /// </summary>
        /// <returns></returns>
        public string GetDoctorKey() {
            StringBuilder sb = new StringBuilder();
            // HospitalOrgCode and DoctorLicenseNo each need at least 2 characters or Substring
            // throws. The two values are interleaved as org[0..2] + lic[0..2] + rest of org + rest
            // of lic, and the fixed key is appended before hashing.
            sb.Append(this.HospitalOrgCode.Substring(0,2)).Append(this.DoctorLicenseNo.Substring(0, 2)).Append(this.HospitalOrgCode.Substring(2))
                .Append(this.DoctorLicenseNo.Substring(2)).Append(HashKeyGenerator.KEYFORENCRYPT);
            return HashKeyGenerator.GenerateSHA256HashKey(sb.ToString());
        }

        /// <summary>
        /// 의료기관 식별을 위한 별칭으로,
        /// 의사 이름의 각 글자의 초성을 잡고
        /// 면허번호의 마지막 3자리를 괄호로 묶어 더한다.
        /// "@" 뒤에 기관기호에서 마지막 2자리를 뺀 값을 더한다.
        /// </summary>
        /// <returns></returns>
        public string GetDoctorAlias() {
            StringBuilder sb = new StringBuilder();
            // Needs a license of at least 3 characters and an org code of at least 2. E.g. license
            // "12345", org "ABCD" -> "<initials>(345)@AB".
            sb.Append(KoreanUtil.GetInitialChars(this.DoctorName)).Append("(")
                .Append(this.DoctorLicenseNo.Substring(this.DoctorLicenseNo.Length-3)).Append(")@")
                .Append(this.HospitalOrgCode.Substring(0,this.HospitalOrgCode.Length-2));
            return sb.ToString();
        }
        
    }
}
