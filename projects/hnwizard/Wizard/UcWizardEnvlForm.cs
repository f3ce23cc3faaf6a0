/*
 * A wizard step that lets the pharmacy choose the A5 medicine envelope print form. Ready takes the
 * shared properties holder and service setting, fetches the form list from the server until one
 * fetch succeeds, downloads each form's thumbnail into the image list, and decides whether the
 * step already counts as set. Picking a list item stores its envelope id, and the select button
 * sends that id with the service id to the server, marking the step set on an "S" result.
 * IsCompleted lets the user confirm skipping the step. Server and network failures are shown as
 * message boxes, not rethrown.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Evdevio.Config;
using Evdevio.Exception;
using Evdevio.Message.Agent;
using Evdevio.Message.Service;

namespace Evdevio.Wizard {
    /// <summary>
    /// ver 1.0 약봉투 출력 시 사용할 약봉투 양식번호를 결정하기 위한 컨트롤
    /// </summary>
    public partial class UcWizardEnvlForm : UcWizardBase, IConfigWizard {
        /// <summary>
        /// 서버로부터 서버에서 이미지를 가져와 로드했는지 여부
        /// </summary>
        private bool AlreadyLoadedFromServer = false;

        /// <summary>
        /// 선택된 약봉투 양식 Id
        /// </summary>
        private string EnvlPrintFormId = string.Empty;

        /// <summary>
        /// 기본 생성자 : 디자이너에 의한 초기화 호출 (ver 1.0)
        /// </summary>
        public UcWizardEnvlForm() : base(WizardStep.SET_ENVL_FORM) {
            // Creates the list view, image list and button that LoadingImage and Ready use, so it
            // must run first.
            InitializeComponent();
        }

        /// <summary>
        /// 서버로부터 약국이 사용할 수 있는 약봉투 양식 정보를 
        /// 가져와서 진열하는 메서드
        /// </summary>
        private void LoadingImage()
        {
            try {
                var agent = new PharmHttpAgent();
                // The request carries only the service id, so PropertiesHolder must already be
                // assigned by Ready.
                var request = new EnvelopeInfoListRequest { serviceId = PropertiesHolder.ServiceId };
                var response = agent.SendEnvlInfoListRequest(request);
                // Only "S" is success; any other result shows resultDesc and leaves
                // AlreadyLoadedFromServer false, so the next Ready call fetches again.
                if (response.result.Equals("S"))
                {
                    // Old items and images are cleared only when at least one form came back; an
                    // empty or null list still counts as a successful load.
                    if (response.envelopeInfoList != null && response.envelopeInfoList.Length > 0)
                    {
                        lvEnvlFromImgView.Items.Clear();
                        ilEnvlFormImgList.Images.Clear();
                        // i mirrors the image list's position: the nth thumbnail added sits at
                        // index n, e.g. the third form gets image 2 and an item with ImageIndex 2.
                        var i = 0;
                        foreach (var info in response.envelopeInfoList)
                        {
                            // Each thumbnail is fetched synchronously, one request per form; a
                            // failure jumps to the catch blocks, keeping the items added so far
                            // and leaving the loaded flag false.
                            var imgRequest = WebRequest.Create(info.thumbnailImageUrl);
                            using (var imgResponse = imgRequest.GetResponse())
                            using (var stream = imgResponse.GetResponseStream())
                                ilEnvlFormImgList.Images.Add(info.envelopeId, Image.FromStream(stream));
                            // The item's Name holds the envelope id, which the selection handler
                            // reads back as the chosen form.
                            lvEnvlFromImgView.Items.Add(new ListViewItem { ImageIndex = i, Text = info.envelopeName, Name = info.envelopeId });
                            i++;
                        }
                    }
                    AlreadyLoadedFromServer = true;
                }
                else
                {
                    ShowErrorMessageAndFocus(
                        string.Format(Properties.Resources.MsgTitleServerRequestFail, "약봉투 양식"),
                        string.Format(Properties.Resources.MsgContentServerRequestFail, "약봉투 양식", response.resultDesc,
                            Properties.Resources.Developer, Properties.Resources.DeveloperTelNo), null);
                }
            }
            catch (PharmWebException e)
            {
                // The wrapped cause picks the message: WebException shows its own text,
                // TaskCanceledException the delay message, anything else the unknown-error
                // message.
                if (e.InnerException is WebException)
                {
                    var errMsg = string.Format(Properties.Resources.MsgServerConnFailError, e.InnerException.Message);
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, errMsg, null);
                }                    
                else if (e.InnerException is TaskCanceledException)
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnDelayError, Properties.Resources.MsgServerConnDelayError, null);
                else
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, Properties.Resources.MsgServerConnUnknownError, null);
            }
            catch
            {
                // Any other exception gets the same generic connection-error message.
                ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, Properties.Resources.MsgServerConnUnknownError, null);
            }
        }

        /// <summary>
        /// 사용자로부터 마법사의 진행 여부에 대한 확인을 받은 후의 상태를 리턴하는 메서드 (ver 1.0)
        /// 약봉투 양식은 고객 의사에 따라서 마법사가 진행되지 않을 수 있음.(꼭 필요한 것이 아님)
        /// </summary>
        public bool IsCompleted()
        {
            // If the step is not set yet, answering Yes marks it set with no form chosen, letting
            // the wizard move on.
            if (this.IsSet == false) {
                if (MessageBox.Show(Properties.Resources.MsgContentEnvlChoiceCheck,
                    Properties.Resources.MsgTitleEnvlChoiceCheck, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    IsSet = true;
            }
            return IsSet;
        }
        
        /// <summary>
        /// ver 1.0 UI 표현을 위한 State 초기화 수행
        /// </summary>
        public void Ready(InterimPropertiesHolder propertiesHolder, HNServiceSetting serviceSetting)
        {
            // Ready may run every time the step is shown; the server list is reloaded only until
            // one load succeeds.
            PropertiesHolder = propertiesHolder;
            HnServiceSetting = serviceSetting;
            if (!AlreadyLoadedFromServer)
                LoadingImage();
            // The selection and label are reset, so a form must be picked again on each visit.
            lvEnvlFromImgView.SelectedIndices.Clear();
            lbInform.Text = "약봉투(A5)양식을 선택하세요.";
            // IsSet is left unchanged only when the way is "PRN" and AvailableServices contains
            // "DTS_ENVL"; e.g. "PRN" without "DTS_ENVL", or any other way, marks the step set.
            // Ready never sets IsSet back to false.
            if (PropertiesHolder.DtsEnvlServiceWay.Equals("PRN")) {
                if (!HnServiceSetting.AvailableServices.Contains("DTS_ENVL"))
                    IsSet = true;
            }
            else
                IsSet = true;
        }

        /// <summary>
        /// 선택된 아이템이 변경될 때 호출되는 메서드
        /// </summary>
        /// <param name="sender">ListView</param>
        /// <param name="e">the EventArguments</param>
        private void lvEnvlFromImgView_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lview = ((ListView)sender);
            var builder = new StringBuilder();
            // With no selection the id is emptied, so the select button refuses to send.
            if (lview.SelectedItems.Count == 0)
            {                    
                EnvlPrintFormId = string.Empty;
                lbInform.Text = "약봉투(A5)양식을 선택하세요.";
                return;
            }
            builder.Append("선택하신 약봉투(A5)양식 \"").Append(lview.SelectedItems[0].Text);
            builder.Append("\"을 사용하려면 [양식선택]을 누르세요.");
            // MultiSelect is false, so the first selected item is the only one.
            EnvlPrintFormId = lview.SelectedItems[0].Name;
            lbInform.Text = builder.ToString();
        }
        
        /// <summary>
        /// 양식을 서버에 등록한다.
        /// </summary>
        /// <param name="sender">button</param>
        /// <param name="e">the event argument</param>
        private void btnSelectForm_Click(object sender, EventArgs e) 
        {
            // An empty id means nothing is selected, so nothing is sent.
            if (this.EnvlPrintFormId.Equals(String.Empty)) {
                this.ShowErrorMessageAndFocus(Properties.Resources.MsgTitleSelectEnvlFormRequired, 
                    Properties.Resources.MsgContentSelectEnvlFormRequired, null);
                return;
            }
            try
            {
                var agent = new PharmHttpAgent();
                var request = new PharmEnvelopeUpdateRequest
                {
                    serviceId = PropertiesHolder.ServiceId,
                    envelopeId = EnvlPrintFormId
                };
                var response = agent.SendPharmEnvlInfoUpdRequest(request);
                // Only success sets IsSet; on failure it keeps its previous value, so IsCompleted
                // may still ask the user.
                if (response.result.Equals("S"))
                {
                    ShowInfoMessageAndFocus(Properties.Resources.MsgTitleEnvlFormUploadSuccess,
                        Properties.Resources.MsgContentEnvlFormUploadSuccess, null);
                    IsSet = true;
                }
                else
                {
                    ShowErrorMessageAndFocus(
                        string.Format(Properties.Resources.MsgTitleServerRequestFail, "약봉투 양식 선택"),
                        string.Format(Properties.Resources.MsgContentServerRequestFail, "약봉투 양식 선택", response.resultDesc,
                            Properties.Resources.Developer, Properties.Resources.DeveloperTelNo), null);
                }
            }
            catch (PharmWebException ex)
            {
                // Same mapping from wrapped cause to message as in LoadingImage.
                if (ex.InnerException is WebException)
                {
                    var errMsg = string.Format(Properties.Resources.MsgServerConnFailError, ex.InnerException.Message);
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, errMsg, null);
                }
                else if (ex.InnerException is TaskCanceledException)
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnDelayError, Properties.Resources.MsgServerConnDelayError, null);
                else
                    ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, Properties.Resources.MsgServerConnUnknownError, null);
            }
            catch
            {
                ShowErrorMessageAndFocus(Properties.Resources.MsgTitleServerConnError, Properties.Resources.MsgServerConnUnknownError, null);
            }
        }
    }
}
