/*
 * Shows the result of the account just created and always lets the wizard move on. Ready stores
 * the holder and setting in the base properties, then rebuilds the read-only summary box: the
 * pharmacy name in the emphasis colour, then login id, service id, price plan and ad-consent
 * lines, then the join and login guide messages. Ready writes to rtbSummary, so it depends on the
 * constructor having run InitializeComponent first.
 */
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Properties;

namespace Evdevio.Wizard
{
    /// <summary>
    /// UB_PB_JOIN_CONFIRM page: confirms the account UB_PB_JOIN created (login id, service id) and
    /// shows the login guide. Read-only, always completes, passes the holder and setting on.
    /// </summary>
    public class UcWizardPbJoinConfirm : UcWizardBase, IConfigWizard
    {
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(UcWizardPbJoinConfirm));

        private RichTextBox rtbWizardGuide;
        private RichTextBox rtbSummary;

        public UcWizardPbJoinConfirm() : base(WizardStep.UB_PB_JOIN_CONFIRM)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            rtbWizardGuide = WizardPageUtil.AddGuide(this, Resources.MsgTitleLoginGuide, 25);
            rtbSummary = new RichTextBox
            {
                Name = "rtbSummary", Location = new System.Drawing.Point(10, 40), Size = new System.Drawing.Size(560, 270),
                BackColor = WizardPageUtil.PageColor, BorderStyle = BorderStyle.None, ReadOnly = true,
                ForeColor = WizardPageUtil.TextColor, Font = new System.Drawing.Font("Malgun Gothic", 10F)
            };
            Controls.Add(rtbSummary);
            Name = "UcWizardPbJoinConfirm";
            ResumeLayout(false);
        }

        public bool IsCompleted()
        {
            return true;
        }

        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            PropertiesHolder = propertiesHolder;
            HnServiceSetting = serviceSetting;

            // Clearing first means a repeated Ready call (for example after going back and
            // forward) replaces the summary instead of appending a second copy.
            rtbSummary.Clear();
            rtbSummary.SelectionColor = WizardPageUtil.EmphasisColor;
            rtbSummary.AppendText(propertiesHolder.PharmName);
            // Resetting the colour keeps the rest of the text from being drawn in the emphasis
            // colour used for the name.
            rtbSummary.SelectionColor = rtbSummary.ForeColor;
            rtbSummary.AppendText("님! 헬스네비 회원가입이 완료되었습니다.\n\n");
            WizardPageUtil.AppendItem(rtbSummary, "로그인ID", propertiesHolder.LoginId);
            WizardPageUtil.AppendItem(rtbSummary, "서비스일련번호", propertiesHolder.ServiceId.ToString());
            WizardPageUtil.AppendItem(rtbSummary, "가입상품", propertiesHolder.PricePlanName);
            WizardPageUtil.AppendItem(rtbSummary, "광고성 정보 수신", propertiesHolder.IsAdAgree ? "동의" : "동의하지 않음");
            rtbSummary.AppendText("\n" + Resources.MsgContentMemberJoinSuccess + "\n" + Resources.MsgCotentLoginGuide + "\n\n");
            rtbSummary.AppendText("[다음]을 눌러 사용할 서비스를 선택하세요.");
            _logger.Debug("회원가입 완료 표시 - {0}", propertiesHolder.LoginId);
        }
    }
}
