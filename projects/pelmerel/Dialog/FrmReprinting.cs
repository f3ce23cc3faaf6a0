/*
 * Lets the user pick which paper printouts of one service record to reissue, and runs the reissue
 * while a FrmLoading dialog waits. FillData shows the record, the configured printer and paper
 * size, and one pre-checked check box per code from GetReissuableServiceCodes, with the code
 * stored in Tag. It turns reissue off when the record did not succeed or has no printable codes.
 * btnReprint_Click passes the checked codes to HNReissueServiceManager and runs its Execute
 * through FrmLoading. It then judges the outcome from the manager's PharmServiceResult and closes
 * with OK only on "S".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Args;
using Evdevio.Config;
using Evdevio.Const;
using Evdevio.Manager.Service;
using Evdevio.Record;
using slf4net;

namespace Evdevio.Dialog
{
    /// <summary>
    /// 서비스 제공 기록 하나에 대해 고른 서비스(A4/B5 용지 출력물)를 재발행(재출력)한다.
    /// 재발행은 HNReissueServiceManager(record, 서비스코드목록).Execute() 로 하며,
    /// 결과는 PharmServiceResult.serviceResult("S"/"F") 와 reasonDescription 으로 확인한다.
    /// 약봉투(DTS_ENVL) 재출력은 약국 프로그램에서 해야 하므로 목록에 넣지 않는다.
    /// 재출력 성공 시 DialogResult.OK.
    /// </summary>
    public class FrmReprinting : Form
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FrmReprinting));

        private readonly ServicePresentRecord _record;
        /// <summary>
        /// FillData fills this list in code order; btnReprint_Click reads Checked and Tag from
        /// these boxes instead of searching grpServices.Controls.
        /// </summary>
        private readonly List<CheckBox> _serviceCheckBoxes = new List<CheckBox>();

        private TextBox tbCustomer;
        private TextBox tbServiceTime;
        private TextBox tbPrinter;
        private GroupBox grpServices;
        private Label lblGuide;
        private Button btnReprint;
        private Button btnClose;

        /// <summary>
        /// 마지막 재발행 결과 (재발행 전이면 null)
        /// </summary>
        public PharmServiceResult PharmServiceResult { get; private set; }

        public FrmReprinting(ServicePresentRecord record)
        {
            _record = record;
            InitializeComponent();
            FillData();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "서비스 재출력";
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(400, 330);

            this.Controls.Add(new Label { Text = "환자", Location = new Point(15, 18), Size = new Size(80, 20) });
            tbCustomer = new TextBox { Location = new Point(100, 15), Size = new Size(285, 23), ReadOnly = true };
            this.Controls.Add(tbCustomer);

            this.Controls.Add(new Label { Text = "서비스요청시각", Location = new Point(15, 48), Size = new Size(85, 20) });
            tbServiceTime = new TextBox { Location = new Point(100, 45), Size = new Size(285, 23), ReadOnly = true };
            this.Controls.Add(tbServiceTime);

            this.Controls.Add(new Label { Text = "출력 프린터", Location = new Point(15, 78), Size = new Size(80, 20) });
            tbPrinter = new TextBox { Location = new Point(100, 75), Size = new Size(285, 23), ReadOnly = true };
            this.Controls.Add(tbPrinter);

            grpServices = new GroupBox { Text = "재출력할 서비스", Location = new Point(15, 110), Size = new Size(370, 120) };
            this.Controls.Add(grpServices);

            lblGuide = new Label
            {
                Location = new Point(15, 235),
                Size = new Size(370, 50),
                ForeColor = Color.DimGray,
                Text = "전산 약봉투(A5) 재출력은 약국프로그램에서 실행해야 합니다.\r\nA4/B5 출력은 환경설정 > 서비스 환경의 헬스네비 프린터 설정을 따릅니다."
            };
            this.Controls.Add(lblGuide);

            btnReprint = new Button { Text = "재출력", Location = new Point(199, 290), Size = new Size(90, 30) };
            btnReprint.Click += btnReprint_Click;
            btnClose = new Button { Text = "닫기", Location = new Point(295, 290), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            this.Controls.Add(btnReprint);
            this.Controls.Add(btnClose);

            this.CancelButton = btnClose;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FillData()
        {
            // Without a record nothing is filled and the reissue button stays disabled, so
            // btnReprint_Click never runs with a null record.
            if (_record == null)
            {
                btnReprint.Enabled = false;
                return;
            }

            tbCustomer.Text = string.Format("{0} ({1}, {2})", _record.CustomerName, _record.CustomerBirthday, _record.CustomerGender);
            tbServiceTime.Text = _record.ServiceRequestTime;

            HNServiceSetting setting = HNConfigManager.Instance.GetServiceSetting();
            // This shows the printer name and paper size joined by " / ", or "-" when no service
            // setting is loaded.
            tbPrinter.Text = (setting == null) ? "-" : string.Format("{0} / {1}", setting.PrinterName, setting.PrintPaperSize);

            List<string> codes = GetReissuableServiceCodes(setting);

            // Check boxes are stacked 26 pixels apart starting at 24, so the first sits at 24, the
            // second at 50 and the third at 76 inside the group box.
            int y = 24;
            foreach (string code in codes)
            {
                string name = PharmServiceConst.GetProductNameByCode(code);
                CheckBox cb = new CheckBox
                {
                    Text = string.IsNullOrEmpty(name) ? code : name + " (" + code + ")",
                    Tag = code,
                    Checked = true,
                    Location = new Point(15, y),
                    Size = new Size(340, 22)
                };
                grpServices.Controls.Add(cb);
                _serviceCheckBoxes.Add(cb);
                y += 26;
            }

            // A record is reissuable only when its result text equals "성공" and ServiceDay is above
            // zero; otherwise every check box and the button are disabled.
            bool reissuable = "성공".Equals(_record.ServiceResult) && _record.ServiceDay > 0;
            if (!reissuable)
            {
                lblGuide.Text = "서비스 제공에 성공한 기록만 재출력할 수 있습니다.";
                lblGuide.ForeColor = Color.OrangeRed;
                btnReprint.Enabled = false;
                foreach (CheckBox cb in _serviceCheckBoxes)
                {
                    cb.Enabled = false;
                }
            }
            else if (codes.Count == 0)
            {
                // This branch is reached only for a successful record whose code list came out
                // empty, for example when the record held only the envelope code.
                lblGuide.Text = "이 기록에는 재출력할 수 있는 A4/B5 출력 서비스가 없습니다.\r\n(전산 약봉투(A5) 재출력은 약국프로그램에서 실행해야 합니다.)";
                lblGuide.ForeColor = Color.OrangeRed;
                btnReprint.Enabled = false;
            }
        }

        /// <summary>
        /// 기록에서 제공된(없으면 요청된) 서비스 코드 중 용지 출력 서비스만 고른다.
        /// 용지 크기가 설정되어 있으면 현재 설정 용지(A4/B5)의 코드로 바꾼다 (예: DTS_A4 → DTS_B5).
        /// </summary>
        private List<string> GetReissuableServiceCodes(HNServiceSetting setting)
        {
            // Supplied codes take priority, and requested codes are used only when the supplied
            // list is null or empty; a null requested list gives no codes at all.
            List<string> source = (_record.SupplyServiceTypeCodes != null && _record.SupplyServiceTypeCodes.Count > 0)
                ? _record.SupplyServiceTypeCodes
                : (_record.RequestServiceCodes ?? new List<string>());

            string paperSize = (setting == null) ? null : setting.PrintPaperSize;
            // An empty array here means no restriction, because the check below accepts any
            // converted code when the length is 0.
            string[] available = (setting == null || setting.AvailableServices == null) ? new string[0] : setting.AvailableServices;

            List<string> result = new List<string>();
            foreach (string code in source)
            {
                // Empty codes and the envelope code are dropped before conversion.
                if (string.IsNullOrEmpty(code) || code.Equals(PharmServiceConst.PROD_DTS_ENVL))
                {
                    continue;
                }

                string target = code;
                // Only codes in the DTS or HNS groups are converted, and only when the configured
                // paper size equals the A4 or B5 constant; any other size leaves every code
                // unchanged.
                if ((code.StartsWith(PharmServiceConst.PROD_GRP_DTS + "_") || code.StartsWith(PharmServiceConst.PROD_GRP_HNS + "_"))
                    && (PharmServiceConst.PAPER_SIZE_A4.Equals(paperSize) || PharmServiceConst.PAPER_SIZE_B5.Equals(paperSize)))
                {
                    // This keeps the first four characters and appends the paper size, so "DTS_A4"
                    // with paper size "B5" becomes "DTS_" + "B5" = "DTS_B5".
                    string converted = code.Substring(0, 4) + paperSize;
                    // The converted code is used only if the setting lists no available services
                    // or lists this exact code; otherwise the original code is kept.
                    if (available.Length == 0 || available.Contains(converted))
                    {
                        target = converted;
                    }
                }

                // Conversion can map two source codes to one target, for example DTS_A4 and DTS_B5
                // both becoming DTS_B5, so duplicates are skipped and first-seen order is kept.
                if (!result.Contains(target))
                {
                    result.Add(target);
                }
            }
            return result;
        }

        private void btnReprint_Click(object sender, EventArgs e)
        {
            // Tag holds the raw service code, not the text shown on the check box.
            List<string> selected = _serviceCheckBoxes.Where(cb => cb.Checked).Select(cb => (string)cb.Tag).ToList();
            if (selected.Count == 0)
            {
                MessageBox.Show("재출력할 서비스를 선택하여 주십시오.", "서비스 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            HNReissueServiceManager manager = new HNReissueServiceManager(_record, selected);

            // manager.Execute runs on FrmLoading's worker thread, and ShowDialog returns only
            // after it has finished.
            FrmLoading frmLoading = new FrmLoading("재출력 중...", "선택한 서비스를 다시 발행하여 출력하고 있습니다.", manager.Execute);
            frmLoading.ShowDialog(this);
            frmLoading.Dispose();

            // The result is read from the manager after the dialog returns; a null result is
            // treated below as an unknown failure.
            PharmServiceResult = manager.PharmServiceResult;

            // An exception from Execute is reported here and takes precedence over any result the
            // manager holds.
            if (frmLoading.Error != null)
            {
                _logger.Error(frmLoading.Error, "[btnReprint_Click] 재출력 중 오류 발생");
                MessageBox.Show("재출력 중에 오류가 발생하였습니다.\r\n\r\n오류내용: " + frmLoading.Error.Message, "재출력 오류",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only a result of "S" closes the dialog with OK; any other result leaves it open so
            // the user can retry.
            if (PharmServiceResult != null && "S".Equals(PharmServiceResult.serviceResult))
            {
                MessageBox.Show("재출력을 요청하였습니다.", "재출력 완료", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // When there is no result or no description, a fixed text is used as the reason.
                string reason = (PharmServiceResult == null || string.IsNullOrEmpty(PharmServiceResult.reasonDescription))
                    ? "알 수 없는 오류" : PharmServiceResult.reasonDescription;
                _logger.Warn("[btnReprint_Click] 재출력 실패: {0}", reason);
                MessageBox.Show("재출력에 실패하였습니다.\r\n\r\n실패사유: " + reason, "재출력 실패",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
