/*
 * Adds or edits one pharmacist in a modal dialog. The constructor decides new versus edit from the
 * object passed in and copies its fields into a fresh Pharmacist, so the caller's object is left
 * alone. FillData shows that copy and locks the name in edit mode. btnSave_Click checks the
 * trimmed name, asks about an exact duplicate name when adding, writes the inputs into the copy
 * and sends it with DataClient.UpdatePharmacistInfo. The dialog closes with OK only on a "S"
 * result; otherwise errors are shown and logged and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Message.Internal;
using slf4net;

namespace Evdevio.Dialog
{
    /// <summary>
    /// 조제약사 추가(pharmacist == null) 또는 수정.
    /// 저장은 DataClient.UpdatePharmacistInfo: PharmacistId 가 0 이면 추가, 아니면 약칭(AliasName)만 수정된다
    /// (데이터 서버는 수정 시 이름을 바꾸지 않으므로 수정 화면에서는 이름을 읽기 전용으로 둔다).
    /// 저장 성공 시 DialogResult.OK.
    /// </summary>
    public class FrmPharmacistInfo : Form
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FrmPharmacistInfo));

        /// <summary>
        /// This limit is set as MaxLength on both text boxes, so neither the name nor the alias can
        /// be typed longer than 20 characters.
        /// </summary>
        private const int MAX_NAME_LENGTH = 20;

        private readonly bool _isNew;

        private TextBox tbName;
        private TextBox tbAliasName;
        private Label lblDates;
        private Button btnSave;
        private Button btnClose;

        /// <summary>
        /// 편집 중인 약사 (추가일 때는 새 객체)
        /// </summary>
        public Pharmacist Pharmacist { get; private set; }

        public FrmPharmacistInfo(Pharmacist pharmacist)
        {
            // An object whose PharmacistId is 0 counts as new even when it is not null, which
            // matches the save call treating id 0 as an add.
            _isNew = (pharmacist == null || pharmacist.PharmacistId == 0);

            // 그리드의 객체를 직접 바꾸지 않도록 복사해서 쓴다.
            Pharmacist = new Pharmacist();
            // With a null argument nothing is copied, and the blank object becomes the record that
            // will be added.
            if (pharmacist != null)
            {
                Pharmacist.PharmacistId = pharmacist.PharmacistId;
                Pharmacist.Name = pharmacist.Name;
                Pharmacist.AliasName = pharmacist.AliasName;
                Pharmacist.CreateDate = pharmacist.CreateDate;
                Pharmacist.LatestDate = pharmacist.LatestDate;
            }

            InitializeComponent();
            FillData();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = _isNew ? "조제약사 추가" : "조제약사 정보 수정";
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(340, 190);

            Label lblName = new Label { Text = "약사명", Location = new Point(15, 22), Size = new Size(70, 20) };
            tbName = new TextBox { Location = new Point(90, 18), Size = new Size(230, 23), MaxLength = MAX_NAME_LENGTH };

            Label lblAlias = new Label { Text = "약칭", Location = new Point(15, 57), Size = new Size(70, 20) };
            tbAliasName = new TextBox { Location = new Point(90, 53), Size = new Size(230, 23), MaxLength = MAX_NAME_LENGTH };

            lblDates = new Label { Location = new Point(15, 88), Size = new Size(310, 50), ForeColor = Color.DimGray };

            btnSave = new Button { Text = "저장", Location = new Point(134, 148), Size = new Size(90, 30) };
            btnSave.Click += btnSave_Click;
            btnClose = new Button { Text = "닫기", Location = new Point(230, 148), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };

            this.AcceptButton = btnSave;
            this.CancelButton = btnClose;

            this.Controls.Add(lblName);
            this.Controls.Add(tbName);
            this.Controls.Add(lblAlias);
            this.Controls.Add(tbAliasName);
            this.Controls.Add(lblDates);
            this.Controls.Add(btnSave);
            this.Controls.Add(btnClose);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FillData()
        {
            tbName.Text = Pharmacist.Name;
            tbAliasName.Text = Pharmacist.AliasName;

            if (_isNew)
            {
                lblDates.Text = "새 조제약사를 등록합니다.";
                this.ActiveControl = tbName;
            }
            else
            {
                // The name is read-only because an edit only changes the alias on the server.
                tbName.ReadOnly = true;
                // An empty create date or latest date is shown as "-".
                lblDates.Text = string.Format("등록일: {0}\r\n최근 조제일: {1}\r\n(이름은 수정할 수 없습니다. 약칭만 수정됩니다.)",
                    string.IsNullOrEmpty(Pharmacist.CreateDate) ? "-" : Pharmacist.CreateDate,
                    string.IsNullOrEmpty(Pharmacist.LatestDate) ? "-" : Pharmacist.LatestDate);
                this.ActiveControl = tbAliasName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, so it fails the check below.
            string name = (tbName.Text ?? string.Empty).Trim();
            string aliasName = (tbAliasName.Text ?? string.Empty).Trim();

            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("약사명을 입력하여 주십시오.", "약사명 입력필요", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbName.Focus();
                return;
            }

            try
            {
                DataClient client = new DataClient();

                if (_isNew)
                {
                    // 같은 이름의 약사가 이미 있으면 알린다.
                    List<Pharmacist> sameNames = client.FindPharmacistsByName(name);
                    // Only an exact, case-sensitive match with the trimmed name raises the
                    // question; other names in the returned list are ignored.
                    if (sameNames != null && sameNames.Any(p => name.Equals(p.Name)))
                    {
                        if (MessageBox.Show(string.Format("'{0}' 약사가 이미 등록되어 있습니다.\r\n그래도 추가하시겠습니까?", name),
                                "조제약사 중복 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            // Answering anything but Yes leaves the dialog open with nothing
                            // saved.
                            return;
                        }
                    }
                }

                Pharmacist.Name = name;
                // A blank alias is sent as null, not as an empty string.
                Pharmacist.AliasName = string.IsNullOrEmpty(aliasName) ? null : aliasName;

                GeneralRspMsg rspMsg = client.UpdatePharmacistInfo(Pharmacist);

                // Any other outcome, including no response at all, is reported as a failure and
                // the dialog stays open for another try.
                if (rspMsg != null && "S".Equals(rspMsg.Result))
                {
                    MessageBox.Show("조제약사 정보가 정상적으로 저장 되었습니다.", "조제약사 정보 저장 성공",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    string reason = (rspMsg == null) ? "응답 없음" : rspMsg.ResultDesc;
                    MessageBox.Show("조제약사 정보 저장 중에 에러가 발생하였습니다.\r\n\r\n에러내용: " + reason, "조제약사 정보 저장 오류",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _logger.Warn("[btnSave_Click] 조제약사 정보 저장 결과반환 실패, 실패사유: {0}", reason);
                }
            }
            catch (System.Exception ex)
            {
                // An exception from DataClient, such as a failed connection, lands here; the
                // message asks the user to check that the data PC is running.
                MessageBox.Show("조제약사 정보 저장 중에 에러가 발생하였습니다.\r\n데이터 PC가 기동중인지 확인부탁드립니다.\r\n\r\n에러내용: " + ex.Message,
                    "조제약사 정보 저장 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logger.Error(ex, "[btnSave_Click] 조제약사 정보 저장 오류 발생");
            }
        }
    }
}
