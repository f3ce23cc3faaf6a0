/*
 * A wizard step in which the user chooses a service password, sees it checked as they type, and
 * submits it to the server. The two text-change handlers set a check mark or an X on two status
 * labels. The button handler reads those label texts to decide whether to send a change request,
 * which it builds from the properties holder supplied through Ready. Only a success reply stores
 * the password in the holder and sets IsSet, which is what IsCompleted reports.
 */
using System.Windows.Forms;
using Evdevio.Util;

namespace Evdevio.Wizard
{
    public partial class UcWizardPasswordSetting : UcWizardBase, IConfigWizard
    {
        /// <summary>
        /// The base constructor receives this step's identifier.
        /// </summary>
        public UcWizardPasswordSetting() : base(WizardStep.UB_PB_SET_PW)
        {
            InitializeComponent();

            tbPassword.Focus();
        }

        /// <summary>
        /// 완료되었는지 여부를 반환합니다.
        /// </summary>
        public bool IsCompleted()
        {
            // IsSet becomes true only after a successful server reply in the button handler, so
            // this keeps the wizard on this step until then.
            if (!IsSet)
            {
                ShowErrorMessageAndFocus(Properties.Resources.MsgTitlePasswordSettingRequired,
                    Properties.Resources.MsgContentPasswordSettingRequired, tbPassword);
            }
            return IsSet;
        }

        /// <summary>
        /// The button handler compares label text against this exact glyph, so changing it here
        /// means changing those checks too.
        /// </summary>
        private void ChangeLookValid(Label label)
        {
            label.Text = "√";
            label.ForeColor = System.Drawing.Color.Blue;
        }
        private void ChangeLookInvalid(Label label)
        {
            label.Text = "X";
            label.ForeColor = System.Drawing.Color.Red;
        }

        private void tbPassword_TextChanged(object sender, System.EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (ValidationUtil.IsValidLoginPassword(textBox.Text))
            {
                ChangeLookValid(lbValidPassword);
            }
            else
            {
                ChangeLookInvalid(lbValidPassword);
            }
            // Re-running the confirm check keeps its mark current when only the password changes;
            // for example, if both boxes hold "abc!1234" and the password becomes "abc!12345", the
            // confirm mark turns to X.
            tbPasswordConfirm_TextChanged(tbPasswordConfirm, e);
        }

        private void tbPasswordConfirm_TextChanged(object sender, System.EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // The confirmation is checked against the password whenever either box changes.
            if (tbPassword.Text.Equals(textBox.Text))
            {
                ChangeLookValid(lbValidPasswordConfirm);
            }
            else
            {
                ChangeLookInvalid(lbValidPasswordConfirm);
            }
        }

        private void btnSubscriptionRequest_Click(object sender, System.EventArgs e)
        {
            // Both labels start with empty text, so an untouched form fails here; validity is
            // checked before the match.
            if (!lbValidPassword.Text.Equals("√"))
            {
                ShowErrorMessageAndFocus(Properties.Resources.MsgTitlePasswordIllegal,
                    Properties.Resources.MsgContentPasswordIllegal, tbPassword);
                return;
            }
            if (!lbValidPasswordConfirm.Text.Equals("√"))
            {
                ShowErrorMessageAndFocus(Properties.Resources.MsgTitlePasswordUnmatch,
                    Properties.Resources.MsgContentPasswordUnmatch, tbPasswordConfirm);
                return;
            }
            
            try {
                Message.Agent.PharmHttpAgent httpAgent = new Message.Agent.PharmHttpAgent();
                Message.Service.NorladorPharmacyInfoPwdChangeRequest request = new Message.Service.NorladorPharmacyInfoPwdChangeRequest();
                request.businessRegisterNo = PropertiesHolder.BusinessNo;
                request.serviceTempNo = PropertiesHolder.TempAuthNo;
                request.loginPassword = tbPassword.Text;

                Message.Service.SimpleResponse response = httpAgent.SendChangePasswordNorlador(request);
                // Only "S" counts as success; any other result puts resultDesc and the developer
                // contact details into the failure message.
                if (response.result.Equals("S"))
                {
                    ShowInfoMessageAndFocus(Properties.Resources.MsgTitlePasswordSettingSuccess,
                        Properties.Resources.MsgContentPasswordSettingSuccess, null);

                    // The password is kept only after the server has accepted it.
                    PropertiesHolder.LoginPassword = tbPassword.Text;
                    IsSet = true;
                }
                else
                {
                    string message = string.Format(Properties.Resources.MsgContentPasswordSettingFail,
                        response.resultDesc, Properties.Resources.Developer, Properties.Resources.DeveloperTelNo);
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitlePasswordSettingFail, message, tbPassword);
                }

            } catch(Exception.PharmWebException ex) {

                // The inner exception picks the message: a web failure shows its own text, a
                // cancelled task is reported as a server delay, and anything else gets the generic
                // error.
                if (ex.InnerException is System.Net.WebException)
                {
                    string text = string.Format(Properties.Resources.MsgServerConnFailError, ex.InnerException.Message);

                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, text,tbPassword);
                }
                else if (ex.InnerException is System.Threading.Tasks.TaskCanceledException)
                {
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnDelayError, Properties.Resources.MsgServerConnDelayError, tbPassword);
                }
                else {
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, Properties.Resources.MsgServerConnUnknownError, tbPassword);
                }

            } catch {

                // Any other exception from building or sending the request ends here with the
                // generic error.
                ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, Properties.Resources.MsgServerConnUnknownError, tbPassword);
            }
        }

        /// <summary>
        /// Supplies the holder whose business number and temporary number the button handler sends.
        /// </summary>
        public void Ready(InterimPropertiesHolder propertiesHolder, Config.HNServiceSetting serviceSetting) {
            this.PropertiesHolder = propertiesHolder;
            this.HnServiceSetting = serviceSetting;

            tbPassword.Focus();
        }
    }
}
