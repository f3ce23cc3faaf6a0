/*
 * Creates the account for a partner pharmacy that has none and leaves a login on the shared
 * holder. The id must match the e-mail pattern and pass a server uniqueness check. Join repeats
 * every check (format, password rule, confirmation, required consent, uniqueness) before sending,
 * so [다음] alone is enough. On success the reply is merged into the holder, keeping UB_AUTH's
 * values where the reply is empty, and the inputs are locked. Ready compares the incoming holder
 * with the one the account was made for. The same holder keeps the locked state, while a new
 * holder unlocks the page and starts over.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;
using Evdevio.Properties;
using Evdevio.Util;

namespace Evdevio.Wizard
{
    /// <summary>
    /// UB_PB_JOIN page (partner pharmacy that has no account yet). The login id is an e-mail
    /// address checked with SendLoginIdUniqueCheckRequest (/evreza/checkidunique); the account is
    /// created with SendEvdevioMemerJoinRequest (/evreza/createaccount) using the business number and
    /// temp number kept by UB_AUTH. The reply is a SubscriptionAuthResponse whose service id, product
    /// lists and envelope way go into the holder through SetSubsAuthRespInfo; LoginId and
    /// LoginPassword are what UcWizardFinal saves. An account cannot be created twice, so after
    /// success the inputs are locked for this holder.
    /// </summary>
    public class UcWizardPbJoin : UcWizardBase, IConfigWizard
    {
        private static readonly slf4net.ILogger _logger = slf4net.LoggerFactory.GetLogger(typeof(UcWizardPbJoin));
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        private RichTextBox rtbWizardGuide;
        private TextBox tbLoginId;
        private Button btnCheckId;
        private TextBox tbPassword;
        private TextBox tbPasswordConfirm;
        private CheckBox cbRequiredAgree;
        private CheckBox cbAdAgree;
        private Button btnJoin;

        /// <summary>Login id that the server reported as unused; cleared when the text changes.</summary>
        private string checkedLoginId;
        /// <summary>Holder the account was created for; another holder (a new UB_AUTH) starts over.</summary>
        private InterimPropertiesHolder joinedHolder;

        public UcWizardPbJoin() : base(WizardStep.UB_PB_JOIN)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            rtbWizardGuide = WizardPageUtil.AddGuide(this,
                "헬스네비 서비스에 사용할 로그인ID(이메일)와 암호를 입력하고 [회원가입]을 누르세요.\n" +
                Resources.MsgContentPasswordIllegal);
            WizardPageUtil.AddLabel(this, "로그인ID(이메일)", 20, 69);
            tbLoginId = WizardPageUtil.AddTextBox(this, "tbLoginId", 180, 65, 220);
            btnCheckId = WizardPageUtil.AddButton(this, "중복확인", 410, 62, 90, (s, e) => CheckLoginId());
            WizardPageUtil.AddLabel(this, "암호", 20, 104);
            tbPassword = WizardPageUtil.AddTextBox(this, "tbPassword", 180, 100, 220, true);
            WizardPageUtil.AddLabel(this, "암호 확인", 20, 139);
            tbPasswordConfirm = WizardPageUtil.AddTextBox(this, "tbPasswordConfirm", 180, 135, 220, true);
            cbRequiredAgree = new CheckBox
            {
                Text = "(필수) 이용약관 및 개인정보 처리방침에 동의합니다.", Location = new System.Drawing.Point(180, 170),
                Size = new System.Drawing.Size(380, 22), ForeColor = WizardPageUtil.TextColor
            };
            cbAdAgree = new CheckBox
            {
                Text = "(선택) 광고성 정보 수신에 동의합니다.", Location = new System.Drawing.Point(180, 195),
                Size = new System.Drawing.Size(380, 22), ForeColor = WizardPageUtil.TextColor
            };
            Controls.Add(cbRequiredAgree);
            Controls.Add(cbAdAgree);
            btnJoin = WizardPageUtil.AddButton(this, "회원가입", 220, 235, 140, (s, e) => Join());
            tbLoginId.TextChanged += (s, e) => checkedLoginId = null;
            Name = "UcWizardPbJoin";
            ResumeLayout(false);
        }

        #region IConfigWizard Members

        /// <summary>
        /// [다음] runs the join when it has not been done, so [회원가입] is optional.
        /// </summary>
        public bool IsCompleted()
        {
            // Join shows its own message on every failed check or request, so false here just
            // keeps the user on this page.
            if (!IsSet) Join();
            return IsSet;
        }

        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            PropertiesHolder = propertiesHolder;
            HnServiceSetting = serviceSetting;
            // A different holder comes from a new UB_AUTH and needs a fresh account, while the
            // same holder means the account already exists and the page stays locked.
            if (!ReferenceEquals(joinedHolder, propertiesHolder))
            {
                IsSet = false;
                joinedHolder = null;
                SetInputsEnabled(true);
                // Fills the id only into an empty box, so text the user typed survives going back;
                // setting Text also clears checkedLoginId through the TextChanged handler.
                if (tbLoginId.Text.Length == 0 && !string.IsNullOrEmpty(propertiesHolder.LoginId))
                    tbLoginId.Text = propertiesHolder.LoginId;
            }
            tbLoginId.Focus();
        }

        #endregion

        private void SetInputsEnabled(bool enabled)
        {
            tbLoginId.Enabled = btnCheckId.Enabled = tbPassword.Enabled = tbPasswordConfirm.Enabled = enabled;
            cbRequiredAgree.Enabled = cbAdAgree.Enabled = btnJoin.Enabled = enabled;
        }

        private bool ValidateLoginId()
        {
            if (!EmailPattern.IsMatch(tbLoginId.Text.Trim()))
            {
                ShowErrorMessageAndFocus(Resources.MsgTitleLoginidValidCheck, Resources.MsgContentLoginidEmailRequired, tbLoginId);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the server answers "S" (the id is free); any other answer shows resultDesc.
        /// </summary>
        private bool CheckLoginId()
        {
            if (!ValidateLoginId()) return false;
            string loginId = tbLoginId.Text.Trim();
            // The cached answer is reused only for the exact trimmed text; any edit clears it, so
            // a changed id is sent to the server again.
            if (loginId.Equals(checkedLoginId)) return true;
            try
            {
                // The request carries the id in ownerId; success means the id is not yet taken.
                SimpleResponse response = new PharmHttpAgent().SendLoginIdUniqueCheckRequest(new PbLoginIdUniqCheckRequest { ownerId = loginId });
                if (response == null || !WizardPageUtil.IsSuccess(response.result))
                {
                    WizardPageUtil.ShowRequestFail("로그인ID 중복확인", response == null ? "" : response.resultDesc, tbLoginId);
                    return false;
                }
                checkedLoginId = loginId;
                ShowInfoMessageAndFocus(Resources.MsgTitleLoginidValidCheck, "사용할 수 있는 로그인ID입니다.", tbPassword);
                return true;
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "로그인ID 중복확인 중 에러 - {0}", loginId);
                WizardPageUtil.ShowServerError(ex, tbLoginId);
                return false;
            }
        }

        private void Join()
        {
            // Guards against a second account request once one has succeeded for the current
            // holder.
            if (IsSet) return;
            if (!ValidateLoginId()) return;
            if (!ValidationUtil.IsValidLoginPassword(tbPassword.Text))
            {
                ShowErrorMessageAndFocus(Resources.MsgTitlePasswordIllegal, Resources.MsgContentPasswordIllegal, tbPassword);
                return;
            }
            if (!tbPassword.Text.Equals(tbPasswordConfirm.Text))
            {
                ShowErrorMessageAndFocus(Resources.MsgTitlePasswordUnmatch, Resources.MsgContentPasswordUnmatch, tbPasswordConfirm);
                return;
            }
            if (!cbRequiredAgree.Checked)
            {
                ShowErrorMessageAndFocus(Resources.MsgTitleProvisionAgreement, Resources.MsgContentProvisionAgreement, cbRequiredAgree);
                return;
            }
            // Uniqueness is checked last so no request is sent until the local checks pass; an id
            // already confirmed costs no extra call.
            if (!CheckLoginId()) return;

            string loginId = tbLoginId.Text.Trim();
            try
            {
                Cursor = Cursors.WaitCursor;
                // The business and temp numbers come from UB_AUTH's holder, and the required flag
                // is always "Y" because the checkbox was verified above.
                var request = new NorladorPhamacyInfoJoinRequest
                {
                    businessRegisterNo = PropertiesHolder.BusinessNo,
                    serviceTempNo = PropertiesHolder.TempAuthNo,
                    loginId = loginId,
                    loginPassword = tbPassword.Text,
                    requiredAgreementFlag = "Y",
                    adAgreementFlag = cbAdAgree.Checked ? "Y" : "N"
                };
                SubscriptionAuthResponse response = new PharmHttpAgent().SendEvdevioMemerJoinRequest(request);
                if (response == null || !WizardPageUtil.IsSuccess(response.result))
                {
                    _logger.Info("회원가입 실패 - {0} : {1}", loginId, response == null ? "(no reply)" : response.resultDesc);
                    ShowErrorMessageAndFocus(Resources.MsgTitleMemberJoinFailed,
                        Resources.MsgContentMemberJoinFailed + (response == null ? "" : "\n" + response.resultDesc), tbLoginId);
                    return;
                }

                InterimPropertiesHolder h = PropertiesHolder;
                // SetSubsAuthRespInfo overwrites with whatever came back; keep what UB_AUTH had
                // where the reply is empty.
                List<PricePlanProduct> planProducts = h.PricePlanProductList, evdevioProducts = h.EvdevioProductList;
                string pharmName = h.PharmName;
                h.SetSubsAuthRespInfo(response);
                if (h.PricePlanProductList == null) h.PricePlanProductList = planProducts;
                if (h.EvdevioProductList == null) h.EvdevioProductList = evdevioProducts;
                if (string.IsNullOrEmpty(h.PharmName)) h.PharmName = pharmName;
                // The plan code is replaced only when the reply carries one; otherwise UB_AUTH's
                // value stays.
                if (!string.IsNullOrEmpty(response.pricePlanCode)) h.PricePlanCode = response.pricePlanCode;
                WizardPageUtil.PrepareHolder(h);
                // These are set after SetSubsAuthRespInfo and PrepareHolder, so the typed values
                // are the ones left on the holder for UcWizardFinal.
                h.LoginId = loginId;
                h.LoginPassword = tbPassword.Text;
                h.IsAdAgree = cbAdAgree.Checked;

                // Recording the holder lets Ready keep the page locked when the user goes back and
                // returns with the same holder.
                joinedHolder = h;
                IsSet = true;
                SetInputsEnabled(false);
                _logger.Info("회원가입 성공 - {0}, serviceId {1}", loginId, h.ServiceId);
                ShowInfoMessageAndFocus(Resources.MsgTitleMemberJoinSuccess, Resources.MsgContentMemberJoinSuccess, null);
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "회원가입 요청 중 에러 - {0}", loginId);
                WizardPageUtil.ShowServerError(ex, tbLoginId);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
