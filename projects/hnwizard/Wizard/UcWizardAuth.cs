using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Properties;

namespace Evdevio.Wizard
{
    /// <summary>
    /// AUTH page of the pharmacy flow. Sends the login id and password to /service2/join
    /// (SendSubscriptionAuthRequest) and, on "S", creates the InterimPropertiesHolder and the
    /// HNServiceSetting that every later page receives through FrmWizardBase.MoveNext. The holder
    /// gets LoginId and LoginPassword here because UcWizardFinal stores them (CreateInstance leaves
    /// LoginId null). The setting is the saved one for the same service id, else the one stored on
    /// the server, else a new one; IsNewConfig is false only when one was found.
    /// </summary>
    public class UcWizardAuth : UcWizardBase, IConfigWizard
    {
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(UcWizardAuth));

        private RichTextBox rtbWizardGuide;
        private TextBox tbLoginId;
        private TextBox tbLoginPassword;
        private Button btnAuth;
        private Label lbAuthResult;

        public UcWizardAuth() : base(WizardStep.AUTH)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            rtbWizardGuide = WizardPageUtil.AddGuide(this,
                "헬스네비 서비스 가입 시 등록한 로그인ID와 암호를 입력하고 [인증]을 누르세요.\n인증이 끝나야 다음 단계로 진행할 수 있습니다.");
            WizardPageUtil.AddLabel(this, "로그인ID", 60, 104);
            tbLoginId = WizardPageUtil.AddTextBox(this, "tbLoginId", 220, 100);
            WizardPageUtil.AddLabel(this, "로그인암호", 60, 139);
            tbLoginPassword = WizardPageUtil.AddTextBox(this, "tbLoginPassword", 220, 135, 200, true);
            btnAuth = WizardPageUtil.AddButton(this, "인증", 220, 180, 140, btnAuth_Click);
            lbAuthResult = WizardPageUtil.AddLabel(this, "", 20, 225, 540);
            lbAuthResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbAuthResult.ForeColor = WizardPageUtil.EmphasisColor;

            // Changing either value after a successful auth asks for a new one.
            tbLoginId.TextChanged += (s, e) => ResetAuth();
            tbLoginPassword.TextChanged += (s, e) => ResetAuth();
            tbLoginPassword.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Authenticate(); };
            Name = "UcWizardAuth";
            ResumeLayout(false);
        }

        private void ResetAuth()
        {
            IsSet = false;
            lbAuthResult.Text = string.Empty;
        }

        #region IConfigWizard Members

        /// <summary>
        /// [다음] with both values typed authenticates first, so the button is optional.
        /// </summary>
        public bool IsCompleted()
        {
            if (!IsSet)
            {
                if (tbLoginId.Text.Trim().Length > 0 && tbLoginPassword.Text.Length > 0)
                    Authenticate();
                else
                    ShowErrorMessageAndFocus(Resources.MsgTitleStepAuthRequired, Resources.MsgContentAuthRequired, tbLoginId);
            }
            return IsSet;
        }

        /// <summary>
        /// This page creates the holder, so what arrives is ignored: INTRO passes null, and a page
        /// further on passes back the holder made here.
        /// </summary>
        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            if (!IsSet && tbLoginId.Text.Length == 0 && HNConfigManager.Instance.IsConfigReady)
            {
                HNSubscriptionInfo saved = HNConfigManager.Instance.GetSubscriptionInfo();
                if (saved != null && saved.LoginId != null) tbLoginId.Text = saved.LoginId;
            }
            if (tbLoginId.Text.Length == 0) tbLoginId.Focus(); else tbLoginPassword.Focus();
        }

        #endregion

        private void btnAuth_Click(object sender, System.EventArgs e)
        {
            Authenticate();
        }

        private void Authenticate()
        {
            string loginId = tbLoginId.Text.Trim();
            string password = tbLoginPassword.Text;
            if (loginId.Length == 0)
            {
                ShowMessageValueRequired("로그인ID", Resources.MsgTitleValueRequired, Resources.MsgContentValueRequired, tbLoginId);
                return;
            }
            if (password.Length == 0)
            {
                ShowMessageValueRequired("로그인암호", Resources.MsgTitleValueRequired, Resources.MsgContentValueRequired, tbLoginPassword);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                var request = new SubscriptionAuthRequest { loginId = loginId, loginPassword = password };
                SubscriptionAuthResponse response = new PharmHttpAgent().SendSubscriptionAuthRequest(request);
                if (response == null || !WizardPageUtil.IsSuccess(response.result))
                {
                    _logger.Info("서비스 인증 실패 - {0} : {1}", loginId, response == null ? "(no reply)" : response.resultDesc);
                    ShowErrorMessageAndFocus(Resources.MsgTitleAuthFail,
                        string.Format(Resources.MsgContentAuthFail, "헬스네비 서비스") +
                        (response == null ? "" : "\n" + response.resultDesc), tbLoginPassword);
                    return;
                }

                InterimPropertiesHolder holder = WizardPageUtil.PrepareHolder(InterimPropertiesHolder.CreateInstance(response));
                holder.LoginId = loginId;
                holder.LoginPassword = password;
                HnServiceSetting = LoadServiceSetting(holder, password, response);
                PropertiesHolder = holder;
                IsSet = true;
                lbAuthResult.Text = holder.PharmName + " (서비스일련번호 " + holder.ServiceId + ") 인증 완료";
                _logger.Info("서비스 인증 성공 - {0}, serviceId {1}, 신규설정 {2}", loginId, holder.ServiceId, holder.IsNewConfig);
                ShowInfoMessageAndFocus(Resources.MsgTitleAuthSuccess, Resources.MsgContentAuthSuccess, null);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "서비스 인증 요청 중 에러 - {0}", loginId);
                WizardPageUtil.ShowServerError(ex, tbLoginId);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private static HNServiceSetting LoadServiceSetting(InterimPropertiesHolder holder, string password, SubscriptionAuthResponse response)
        {
            HNServiceSetting setting = null;
            HNConfigManager manager = HNConfigManager.Instance;
            HNSubscriptionInfo saved = manager.IsConfigReady ? manager.GetSubscriptionInfo() : null;
            if (saved != null && holder.ServiceId.ToString().Equals(saved.ServiceId))
            {
                setting = manager.GetServiceSetting();
            }
            if (setting == null)
            {
                // Returns null (and logs) on any failure.
                setting = HNConfigManager.getServiceSettingFromServer(
                    HNSubscriptionInfo.convertFromSubscriptionMessage(holder.LoginId, password, response));
            }
            holder.IsNewConfig = setting == null;
            return WizardPageUtil.PrepareSetting(setting);
        }
    }
}
