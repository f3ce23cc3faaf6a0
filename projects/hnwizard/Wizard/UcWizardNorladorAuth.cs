using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Properties;
using Evdevio.Util;

namespace Evdevio.Wizard
{
    /// <summary>
    /// UB_AUTH page of the partner flow. Sends the business register number and the service temp
    /// number to /evreza/checksubs (SendNorladorAuthRequest) and, on "S", creates the holder with
    /// CreateInstance(NorladorSubscriptionResponse). TempAuthNo is kept because UB_PB_SET_PW and
    /// UB_PB_JOIN send it back with the business number. Leaving this page makes FrmWizardBase call
    /// ReConfigureWizard(holder.AlreadyJoinedFlag), so the holder must exist once IsCompleted is true.
    /// </summary>
    public class UcWizardNorladorAuth : UcWizardBase, IConfigWizard
    {
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(UcWizardNorladorAuth));

        private RichTextBox rtbWizardGuide;
        private TextBox tbBusinessNo;
        private TextBox tbServiceTempNo;
        private Button btnAuth;
        private Label lbAuthResult;

        public UcWizardNorladorAuth() : base(WizardStep.UB_AUTH)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            rtbWizardGuide = WizardPageUtil.AddGuide(this,
                "약국의 사업자등록번호와 안내받은 서비스 인증번호를 입력하고 [인증]을 누르세요.\n" + Resources.MsgCotentAuthnoRequired);
            WizardPageUtil.AddLabel(this, "사업자등록번호", 60, 104);
            tbBusinessNo = WizardPageUtil.AddTextBox(this, "tbBusinessNo", 220, 100);
            tbBusinessNo.MaxLength = 12;
            WizardPageUtil.AddLabel(this, "서비스 인증번호", 60, 139);
            tbServiceTempNo = WizardPageUtil.AddTextBox(this, "tbServiceTempNo", 220, 135);
            btnAuth = WizardPageUtil.AddButton(this, "인증", 220, 180, 140, (s, e) => Authenticate());
            lbAuthResult = WizardPageUtil.AddLabel(this, "", 20, 225, 540);
            lbAuthResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbAuthResult.ForeColor = WizardPageUtil.EmphasisColor;

            tbBusinessNo.TextChanged += (s, e) => ResetAuth();
            tbServiceTempNo.TextChanged += (s, e) => ResetAuth();
            tbServiceTempNo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Authenticate(); };
            Name = "UcWizardNorladorAuth";
            ResumeLayout(false);
        }

        private void ResetAuth()
        {
            IsSet = false;
            lbAuthResult.Text = string.Empty;
        }

        #region IConfigWizard Members

        public bool IsCompleted()
        {
            if (!IsSet)
            {
                if (tbBusinessNo.Text.Trim().Length > 0 && tbServiceTempNo.Text.Trim().Length > 0)
                    Authenticate();
                else
                    ShowErrorMessageAndFocus(Resources.MsgTitleStepAuthRequired, Resources.MsgContentAuthRequired, tbBusinessNo);
            }
            return IsSet;
        }

        /// <summary>
        /// Creates the holder itself; UB_INTRO passes null and later pages pass back this page's holder.
        /// </summary>
        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            tbBusinessNo.Focus();
        }

        #endregion

        private void Authenticate()
        {
            // "123-45-67890" and "1234567890" are both accepted and sent as ten digits.
            string businessNo = tbBusinessNo.Text.Replace("-", "").Trim();
            string tempNo = tbServiceTempNo.Text.Replace("-", "").Trim();
            if (businessNo.Length == 0)
            {
                ShowErrorMessageAndFocus(Resources.MsgTitleBiznoRequired, Resources.MsgContentBiznoRequired, tbBusinessNo);
                return;
            }
            if (businessNo.Length != 10 || !ValidationUtil.IsAllDigits(businessNo))
            {
                ShowErrorMessageAndFocus(Resources.MsgTitleBiznoRequired, Resources.MsgContentBiznoAuthConfirm, tbBusinessNo);
                return;
            }
            if (tempNo.Length == 0)
            {
                ShowMessageValueRequired("서비스 인증번호", Resources.MsgTitleValueRequired, Resources.MsgContentValueRequired, tbServiceTempNo);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                var request = new NorladorSubscriptionRequest { businessRegisterNo = businessNo, serviceTempNo = tempNo };
                NorladorSubscriptionResponse response = new PharmHttpAgent().SendNorladorAuthRequest(request);
                if (response == null || !WizardPageUtil.IsSuccess(response.result))
                {
                    _logger.Info("제휴사 서비스 인증 실패 - {0} : {1}", businessNo, response == null ? "(no reply)" : response.resultDesc);
                    if (response == null)
                        ShowErrorMessageAndFocus(Resources.MsgTitleAuthFail, Resources.MsgContentBiznoFail, tbBusinessNo);
                    else
                        ShowErrorMessageAndFocus(Resources.MsgTitleBiznoWrong, Resources.MsgContentBiznoWrong + "\n" + response.resultDesc, tbBusinessNo);
                    return;
                }

                // CreateInstance calls Equals on both flags and throws when the server leaves them null.
                if (response.joinedYn == null) response.joinedYn = "N";
                if (response.usedsubsYn == null) response.usedsubsYn = "N";
                InterimPropertiesHolder holder = WizardPageUtil.PrepareHolder(InterimPropertiesHolder.CreateInstance(response));
                holder.TempAuthNo = tempNo;
                if (string.IsNullOrEmpty(holder.BusinessNo)) holder.BusinessNo = businessNo;
                // CreateInstance skips these two, but UcWizardFinal saves PricePlanCode and
                // UB_SUBS_INFO shows the apply date.
                holder.PricePlanCode = response.pricePlanCode;
                if (string.IsNullOrEmpty(holder.ServiceApplyDate)) holder.ServiceApplyDate = response.pricePlanApplyDate;

                HnServiceSetting = LoadServiceSetting(holder);
                PropertiesHolder = holder;
                IsSet = true;
                lbAuthResult.Text = holder.PharmName + " 인증 완료" + (holder.AlreadyJoinedFlag ? " (회원가입 되어 있음)" : " (회원가입 필요)");
                _logger.Info("제휴사 서비스 인증 성공 - {0}, serviceId {1}, joined {2}", businessNo, holder.ServiceId, holder.AlreadyJoinedFlag);
                ShowInfoMessageAndFocus(Resources.MsgTitleAuthSuccess, Resources.MsgContentAuthSuccess, null);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "제휴사 서비스 인증 요청 중 에러 - {0}", businessNo);
                WizardPageUtil.ShowServerError(ex, tbBusinessNo);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The saved setting is reused only for the same partner pharmacy (same positive service id);
        /// the server copy cannot be fetched yet because the password is set or chosen later.
        /// </summary>
        private static HNServiceSetting LoadServiceSetting(InterimPropertiesHolder holder)
        {
            HNConfigManager manager = HNConfigManager.Instance;
            HNSubscriptionInfo saved = manager.IsConfigReady ? manager.GetSubscriptionInfo() : null;
            HNServiceSetting setting = null;
            if (saved != null && saved.IsNorladorCustomer && holder.ServiceId > 0 && holder.ServiceId.ToString().Equals(saved.ServiceId))
            {
                setting = manager.GetServiceSetting();
            }
            holder.IsNewConfig = setting == null;
            return WizardPageUtil.PrepareSetting(setting);
        }
    }
}
