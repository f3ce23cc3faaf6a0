using System;

using System.Windows.Forms;

namespace Evdevio.Const
{
    public class PharmGlobalConst
    {
        public const string DFT_PRESCRIPTION_VER = "3.0";

        // DB의 DT(DateTime)타입의 날짜 넣을 때 형식 및 변환 사용.
        public const string DB_UPD_DT_FMT = "yyyy/MM/dd HH:mm:ss";

        // PBMessage(mqtt 메시지)에서 사용하는 DateTime의 포맷형식 
        public const string MSG_DT_FMT = "yyyy/MM/dd HH:mm:ss";

        #region 프로세스 명 - exe명
        /// <summary>
        /// 헬스네비 메인 프로세스 이름
        /// </summary>
        public const string PG_NAME_PELMEREL = "pelmerel.exe";

        /// <summary>
        /// 헬스네비 설정마법사 프로세스 이름
        /// </summary>
        public const string PG_NAME_WIZARD = "hnwizard.exe";

        /// <summary>
        /// 헬스네비 DB매니져 서비스 프로세스 이름
        /// </summary>
        public const string PG_NAME_DBMANAGER = "HNDataService";
        #endregion

        #region 출력 옵션 값
        /// <summary>
        /// Margins are in the order of the PaperMargin constructor parameters. A4 and B5 share the
        /// same uniform 4.23 on every side, while the envelope uses uneven values.
        /// </summary>
        public static readonly PaperMargin A4_MARGIN = new PaperMargin(4.23, 4.23, 4.23, 4.23);
        public static readonly PaperMargin B5_MARGIN = new PaperMargin(4.23, 4.23, 4.23, 4.23);
        public static readonly PaperMargin ENVL_MARGIN = new PaperMargin(6.01, 6.05, 4.23, 4.32);

        #endregion
    }

    /// <summary>
    /// Value names under the IE_PAGE_SETUP_REG_KEY subkey. Their spelling and case must match what
    /// the browser page setup reads, so renaming any of them detaches that setting.
    /// </summary>
    public class IEPageSetupRegKey
    {
        /// <summary>
        /// Internet Explorer의 PageSetup을 저장하는 레지스트리 항목.
        /// </summary>
        public const string IE_PAGE_SETUP_REG_KEY = @"Software\Microsoft\Internet Explorer\PageSetup";

        /// <summary>
        /// The exact casing of each value name matters: Print_Background and Shrink_To_Fit are
        /// mixed case while the others are lowercase.
        /// </summary>
        public const string FONT = "font";
        public const string MARGIN_LEFT = "margin_left";
        public const string MARGIN_RIGHT = "margin_right";
        public const string MARGIN_TOP = "margin_top";
        public const string MARGIN_BOTTOM = "margin_bottom";
        public const string HEADER = "header";
        public const string FOOTER = "footer";
        public const string PRINT_BACKGROUND = "Print_Background";
        public const string SHRINK_TO_FIT = "Shrink_To_Fit";
    }
}
