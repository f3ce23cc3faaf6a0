/*
 * Shows a small, always-on-top window that the constructor places near the top-right corner of the
 * primary screen's working area. It displays the data PC connection, the latest service result and
 * a one-line notice, and has buttons that open the main form, reprint today's latest successful
 * service, and start an update. Its public methods are called from other threads: the message
 * deliverer, the update checker and the main form. Each returns early once the window is disposed,
 * and when called off the UI thread it re-posts itself with BeginInvoke. The window handle is
 * created in the constructor so that this marshalling works before the window is first shown. A
 * user close asks for confirmation unless the main form is already exiting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Common;
using Evdevio.Config;
using Evdevio.Dialog;
using Evdevio.Message.Internal;
using Evdevio.Record;
using Evdevio.Types;
using Evdevio.Update;
using Evdevio.Worker;
using slf4net;

namespace Evdevio
{
    /// <summary>
    /// 화면 한쪽에 항상 떠 있는 작은 창(미니바).
    /// 최근 서비스 결과/알림, 데이터 PC 상태, 업데이트 알림을 보여주며 메인 화면을 열 수 있다.
    /// 미니바를 닫으면 프로그램이 종료된다(Program 의 FormClosed 처리).
    /// </summary>
    public class VMiniBar : Form
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(VMiniBar));

        /// <summary>
        /// The normal title color; SetHoldingServices switches between this and OrangeRed.
        /// </summary>
        private static readonly Color BarBackColor = Color.FromArgb(15, 38, 92);

        /// <summary>
        /// Every button action goes through this form, and each is guarded against null and
        /// disposal.
        /// </summary>
        private readonly MainForm _mainForm;

        private Label lblTitle;
        private Label lblDataPc;
        private Label lblLastService;
        private Label lblNotice;
        private Button btnMain;
        private Button btnReprint;
        private Button btnUpdate;
        private ToolTip toolTip;

        public VMiniBar(MainForm mainForm)
        {
            _mainForm = mainForm;
            // Must run before the position is computed, because Width depends on the ClientSize
            // set here. For example, with a working area right edge of 1920 and a form width of
            // 266, the window lands at x = 1920 − 266 − 10 = 1644, and at y = top + 10.
            InitializeComponent();

            // 화면 작업영역의 오른쪽 위에 둔다.
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(wa.Right - this.Width - 10, wa.Top + 10);

            // 다른 쓰레드에서 오는 호출을 넘기기 위해 핸들을 미리 만든다.
            if (!IsHandleCreated)
            {
                // With no handle, InvokeRequired reports false even on a foreign thread and
                // BeginInvoke cannot post, so the handle is created up front.
                CreateHandle();
            }
        }

        /// <summary>
        /// Every control uses fixed pixel coordinates inside a 260×150 client area. The update
        /// button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "헬스네비";
            this.Font = new Font("Malgun Gothic", 9F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            this.ShowInTaskbar = true;
            this.ClientSize = new Size(260, 150);
            this.BackColor = Color.White;

            toolTip = new ToolTip();

            lblTitle = new Label
            {
                Text = "헬스네비 pelmerel",
                Location = new Point(0, 0),
                Size = new Size(260, 26),
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Color.White,
                BackColor = BarBackColor,
                Padding = new Padding(6, 0, 0, 0),
                Font = new Font("Malgun Gothic", 9F, FontStyle.Bold)
            };

            lblDataPc = new Label
            {
                Text = "● 데이터 PC 연결 끊김",   // DataPcStatusMonitor 의 시작 상태(Disconnect)
                Location = new Point(6, 30),
                Size = new Size(248, 18),
                ForeColor = Color.OrangeRed
            };

            lblLastService = new Label
            {
                Text = "최근 서비스: -",
                Location = new Point(6, 50),
                Size = new Size(248, 18),
                AutoEllipsis = true
            };

            lblNotice = new Label
            {
                Text = string.Empty,
                Location = new Point(6, 70),
                Size = new Size(248, 34),
                AutoEllipsis = true
            };

            btnMain = new Button { Text = "메인화면", Location = new Point(6, 112), Size = new Size(80, 30), FlatStyle = FlatStyle.Flat };
            btnMain.Click += btnMain_Click;

            btnReprint = new Button { Text = "재출력", Location = new Point(90, 112), Size = new Size(70, 30), FlatStyle = FlatStyle.Flat };
            btnReprint.Click += btnReprint_Click;
            toolTip.SetToolTip(btnReprint, "오늘 가장 최근에 성공한 서비스의 A4/B5 출력물을 다시 출력합니다.");

            btnUpdate = new Button
            {
                Text = "업데이트",
                Location = new Point(164, 112),
                Size = new Size(90, 30),
                FlatStyle = FlatStyle.Flat,
                Visible = false
            };
            btnUpdate.Click += btnUpdate_Click;

            this.Controls.Add(lblTitle);
            this.Controls.Add(lblDataPc);
            this.Controls.Add(lblLastService);
            this.Controls.Add(lblNotice);
            this.Controls.Add(btnMain);
            this.Controls.Add(btnReprint);
            this.Controls.Add(btnUpdate);

            this.ResumeLayout(false);
        }

        #region 버튼

        private void btnMain_Click(object sender, EventArgs e)
        {
            if (_mainForm != null && !_mainForm.IsDisposed)
            {
                _mainForm.ShowMainWindow();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (_mainForm != null && !_mainForm.IsDisposed)
            {
                _mainForm.StartSoftwareUpdate();
            }
        }

        /// <summary>
        /// 오늘 가장 최근에 성공한 서비스를 재출력한다. (A4/B5 출력, 헬스네비 프린터 설정을 따름)
        /// </summary>
        private void btnReprint_Click(object sender, EventArgs e)
        {
            // If the settings, the paper size or the printer name is missing, the user is told to
            // configure printing and nothing is reprinted.
            HNServiceSetting setting = HNConfigManager.Instance.GetServiceSetting();
            if (setting == null || setting.PrintPaperSize == null || setting.PrinterName == null)
            {
                MessageBox.Show("헬스네비 프린터가 설정되어 있지 않습니다.\n환경설정 > 서비스 환경에서 프린터와 용지를 설정하여 주십시오.",
                    "재출력 알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            List<ServicePresentRecord> records = null;
            try
            {
                // A lookup failure is logged and leaves records null, which is then handled the
                // same as having no eligible record.
                records = ServiceRecordManager.Instance.GetWorkingRecords();
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[btnReprint_Click] 오늘 서비스 기록 조회 중 오류 발생");
            }

            // Picks the first record, in the list's own order, whose ServiceResult equals "성공".
            ServicePresentRecord latest = (records == null) ? null
                : records.FirstOrDefault(r => "성공".Equals(r.ServiceResult));

            if (latest == null)
            {
                MessageBox.Show("오늘 제공된 서비스 중 재출력할 수 있는 서비스가 없습니다.", "재출력 알림",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dialog is modal with this window as owner, and the using block disposes it once
            // it closes.
            using (FrmReprinting frm = new FrmReprinting(latest))
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
            }
        }

        #endregion

        #region 닫기 = 프로그램 종료

        /// <summary>
        /// Only a user-initiated close while the main form is alive and not already exiting
        /// triggers the question. Any other answer than Yes cancels the close and skips the base
        /// call.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 사용자가 미니바를 닫을 때만 확인한다. 메인 화면의 [프로그램 종료]나 응용프로그램 종료로
            // 닫히는 경우에는 묻지 않는다.
            if (e.CloseReason == CloseReason.UserClosing
                && _mainForm != null && !_mainForm.IsDisposed && !_mainForm.IsExiting)
            {
                if (MessageBox.Show("헬스네비 프로그램을 종료하시겠습니까?\r\n종료하면 서비스가 제공되지 않습니다.", "프로그램 종료 확인",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.OnFormClosing(e);
        }

        #endregion

        #region 외부에서 불리는 처리

        /// <summary>
        /// InternalMessageDeliver 가 UDP 수신 쓰레드에서 호출한다.
        /// </summary>
        public void InternalMessageHandle(InternalMessage message)
        {
            // A null message, or a message arriving after disposal, is dropped.
            if (message == null || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                try
                {
                    // Posts asynchronously, so the receiving thread does not wait. A failure to
                    // post is only logged.
                    BeginInvoke(new Action<InternalMessage>(InternalMessageHandle), message);
                }
                catch (System.Exception ex)
                {
                    _logger.Warn("[InternalMessageHandle] 메시지 전달 실패: {0}", ex.Message);
                }
                return;
            }

            try
            {
                string messageId = message.MessageHeader.MessageId;

                // Messages are classified by the suffix of MessageId, and other IDs are ignored.
                if (messageId.EndsWith("RPT-SVC-PRC"))
                {
                    ServiceProcessNotyMsg noty = message.MessageBody as ServiceProcessNotyMsg;
                    if (noty != null)
                    {
                        // The name falls back to "-" when Customer is null, otherwise MaskedName
                        // is used if non-empty, else Name. A failed service with no customer reads
                        // "최근 서비스: - 실패 (14:05)".
                        string name = (noty.Customer == null) ? "-"
                            : (!string.IsNullOrEmpty(noty.Customer.MaskedName) ? noty.Customer.MaskedName : noty.Customer.Name);
                        // Only "S" counts as success; any other value, including null, is shown as
                        // a failure.
                        bool success = "S".Equals(noty.ServiceResult);
                        lblLastService.Text = string.Format("최근 서비스: {0} {1} ({2})", name,
                            success ? "성공" : "실패", DateTime.Now.ToString("HH:mm"));
                        lblLastService.ForeColor = success ? Color.Black : Color.OrangeRed;
                        // The tooltip is set only for a failure that carries a reason; otherwise
                        // the previous tooltip text remains.
                        if (!success && !string.IsNullOrEmpty(noty.ServiceFailReason))
                        {
                            toolTip.SetToolTip(lblLastService, noty.ServiceFailReason);
                        }
                    }
                }
                else if (messageId.EndsWith("RPT-PHM-NTC") || messageId.EndsWith("RPT-SVC-ERR"))
                {
                    PharmInternalNoticeMsg notice = message.MessageBody as PharmInternalNoticeMsg;
                    if (notice != null)
                    {
                        // An ID ending in "ERR" is shown at ERROR level and a notice at INFO,
                        // formatted as "[title]content".
                        ShowInformation(messageId.EndsWith("ERR") ? ViewInformLevel.ERROR : ViewInformLevel.INFO,
                            "[" + notice.NoticeTitle + "]" + notice.NoticeContent);
                    }
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[InternalMessageHandle] 미니바 메시지 처리 중 오류 발생");
            }
        }

        /// <summary>
        /// UpdateManager.SoftwareUpdateChecked 로 불린다. 업데이트가 있으면 [업데이트] 버튼을 보여준다.
        /// (실제 업데이트 진행은 MainForm.HandleSoftwareUpdate / StartSoftwareUpdate 가 한다)
        /// </summary>
        public void HandleSoftwarUpdate(UpdateSummary updateSummary)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Unlike InternalMessageHandle, a failure to post here is not caught.
                BeginInvoke(new Action<UpdateSummary>(HandleSoftwarUpdate), updateSummary);
                return;
            }

            // A null summary hides the button, just like a summary with no update.
            bool hasUpdate = updateSummary != null && updateSummary.HasUpdate;
            btnUpdate.Visible = hasUpdate;
            if (hasUpdate)
            {
                btnUpdate.BackColor = Color.DarkOrange;
                btnUpdate.ForeColor = Color.White;
                toolTip.SetToolTip(btnUpdate, string.IsNullOrEmpty(updateSummary.UpdateDetails)
                    ? "새 버전이 있습니다." : updateSummary.UpdateDetails);
            }
        }

        /// <summary>
        /// 데이터 PC 상태 표시 (MainForm 이 UI 쓰레드에서 호출)
        /// </summary>
        public void SetDataPcStatus(DataPcStatus dataPcStatus)
        {
            // A null status is ignored, and the label keeps its previous text.
            if (IsDisposed || dataPcStatus == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<DataPcStatus>(SetDataPcStatus), dataPcStatus);
                return;
            }

            // Only Connect shows as connected; every other status shows as disconnected.
            if (dataPcStatus.MainDataPcStatus == NetHostStatus.Connect)
            {
                lblDataPc.Text = "● 데이터 PC 연결됨";
                lblDataPc.ForeColor = Color.SeaGreen;
            }
            else
            {
                lblDataPc.Text = "● 데이터 PC 연결 끊김";
                lblDataPc.ForeColor = Color.OrangeRed;
            }
        }

        /// <summary>
        /// 일시정지된 서비스 이름 표시 (빈 문자열이면 해제)
        /// </summary>
        public void SetHoldingServices(string holdingServiceNames)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetHoldingServices), holdingServiceNames);
                return;
            }

            // Null or empty restores the normal title. The tooltip from an earlier hold is not
            // cleared.
            if (string.IsNullOrEmpty(holdingServiceNames))
            {
                lblTitle.Text = "헬스네비 pelmerel";
                lblTitle.BackColor = BarBackColor;
            }
            else
            {
                lblTitle.Text = "서비스 일시정지 중";
                lblTitle.BackColor = Color.OrangeRed;
                toolTip.SetToolTip(lblTitle, holdingServiceNames);
            }
        }

        /// <summary>
        /// 안내/알림 한 줄 표시
        /// </summary>
        public void ShowInformation(ViewInformLevel level, string message)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action<ViewInformLevel, string>(ShowInformation), level, message);
                return;
            }

            // Null shows as empty text. ERROR is red, WARN is dark orange, and every other level
            // is black.
            lblNotice.Text = message ?? string.Empty;
            lblNotice.ForeColor = (level == ViewInformLevel.ERROR) ? Color.Red
                : (level == ViewInformLevel.WARN) ? Color.DarkOrange : Color.Black;
            toolTip.SetToolTip(lblNotice, message ?? string.Empty);
        }

        #endregion
    }
}
