/*
 * Maps each wizard step to the heading shown above its page, using the step's numeric value as an
 * index into a fixed array of titles.
 */
namespace Evdevio.Wizard {
    public static class WizardTitle {
        public static string getTitle(WizardStep wizardStep) {
            // The array order must match the WizardStep values. There are 14 titles, at indices 0
            // to 13; any step value outside that range throws IndexOutOfRangeException.
            return wizardTitles[(int)wizardStep];
        }

        private static string[] wizardTitles = {"환경 설정 안내",
                                     "서비스 사용 인증",
                                     "가입 상품 소개",
                                     "사용 서비스 선택",
                                     "프린터 설정",
                                     "데이터PC 설정",
                                     "서비스 설정 확인",
                                          "환경설정안내",
                                          "서비스사용인증",
                                          "서비스가입정보",
                                          "팜브레인 회원가입",
                                          "팜브레인 회원가입 완료",
                                          "약봉투 양식 선택",
                                          "서비스 암호 설정",};
    }
}
