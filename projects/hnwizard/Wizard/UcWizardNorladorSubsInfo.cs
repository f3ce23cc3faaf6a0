/*
 * Shows the partner subscription details gathered at UB_AUTH as label and value lines, and always
 * lets the user continue. Ready stores the holder and setting it receives so the base form can
 * hand them to the next page. It then rebuilds the text from scratch each time the page is shown,
 * so going back and re-authenticating shows the new pharmacy. The member line states which tail
 * follows, using the same AlreadyJoinedFlag that the wizard uses to reconfigure the pages after
 * UB_AUTH.
 */
using System.Text;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Message.Service;

namespace Evdevio.Wizard
{
    /// <summary>
    /// UB_SUBS_INFO page: shows what UB_AUTH received from the partner server (pharmacy, owner,
    /// plan, products) and which branch comes next. Read-only, like UcWizardSvcInfo, so it always
    /// completes; it only passes the holder and setting on.
    /// </summary>
    public class UcWizardNorladorSubsInfo : UcWizardBase, IConfigWizard
    {
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(UcWizardNorladorSubsInfo));

        private RichTextBox rtbWizardGuide;
        private RichTextBox rtbSubsInfo;

        public UcWizardNorladorSubsInfo() : base(WizardStep.UB_SUBS_INFO)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            rtbWizardGuide = WizardPageUtil.AddGuide(this, "헬스네비 서비스 가입 정보는 다음과 같습니다.\n내용을 확인하고 [다음]을 누르세요.", 45);
            rtbSubsInfo = new RichTextBox
            {
                Name = "rtbSubsInfo", Location = new System.Drawing.Point(10, 55), Size = new System.Drawing.Size(560, 260),
                BackColor = WizardPageUtil.PageColor, BorderStyle = BorderStyle.None, ReadOnly = true,
                ForeColor = WizardPageUtil.TextColor, ScrollBars = RichTextBoxScrollBars.Vertical,
                Font = new System.Drawing.Font("Malgun Gothic", 9.75F)
            };
            Controls.Add(rtbSubsInfo);
            Name = "UcWizardNorladorSubsInfo";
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

            // The holder is dereferenced without a null check; this page follows UB_AUTH, which
            // creates the holder before IsCompleted can return true.
            InterimPropertiesHolder h = propertiesHolder;
            rtbSubsInfo.Clear();
            WizardPageUtil.AppendItem(rtbSubsInfo, "약국명", h.PharmName);
            WizardPageUtil.AppendItem(rtbSubsInfo, "대표자", h.PharmOwnerName);
            WizardPageUtil.AppendItem(rtbSubsInfo, "사업자등록번호", h.BusinessNo);
            WizardPageUtil.AppendItem(rtbSubsInfo, "전화번호", h.PharmTelNo);
            // Null parts become empty and the result is trimmed, so a missing zip code gives only
            // the address, and if both are missing the value is empty rather than a lone space.
            WizardPageUtil.AppendItem(rtbSubsInfo, "주소", ((h.PharmZipCode ?? "") + " " + (h.PharmAddr ?? "")).Trim());
            WizardPageUtil.AppendItem(rtbSubsInfo, "약국 프로그램", h.PharmProgName);
            WizardPageUtil.AppendItem(rtbSubsInfo, "서비스 개통", h.ServiceSalesCompany);
            WizardPageUtil.AppendItem(rtbSubsInfo, "가입일자", h.ServiceApplyDate);
            WizardPageUtil.AppendItem(rtbSubsInfo, "가입상품", h.PricePlanName);
            WizardPageUtil.AppendItem(rtbSubsInfo, "제공 서비스", ProductNames(h));
            WizardPageUtil.AppendItem(rtbSubsInfo, "상품설명", h.PricePlanDesc);
            rtbSubsInfo.AppendText("\n");
            WizardPageUtil.AppendItem(rtbSubsInfo, "팜브레인 회원",
                h.AlreadyJoinedFlag ? "가입됨 (" + h.LoginId + ") - 다음 단계에서 서비스 암호를 설정합니다."
                                    : "미가입 - 다음 단계에서 회원가입을 진행합니다.");
            // The note appears only when UsedSubsFlag is set and UB_AUTH found a saved setting for
            // this service id, which leaves IsNewConfig false.
            if (h.UsedSubsFlag && !h.IsNewConfig)
            {
                rtbSubsInfo.AppendText("(이 PC에 저장된 기존 설정값을 다음 단계에서 표시합니다)\n");
            }
            _logger.Debug("가입정보 표시 - serviceId {0}, joined {1}", h.ServiceId, h.AlreadyJoinedFlag);
        }

        private static string ProductNames(InterimPropertiesHolder h)
        {
            var names = new StringBuilder();
            // A null product list yields an empty string.
            if (h.PricePlanProductList != null)
            {
                foreach (PricePlanProduct product in h.PricePlanProductList)
                {
                    if (names.Length > 0) names.Append(", ");
                    // Falls back to the code when the name is null; for example, a product named A
                    // and a second product with code B and no name give "A, B".
                    names.Append(product.productName ?? product.productCode);
                }
            }
            return names.ToString();
        }
    }
}
