/*
 * Shows one customer's health-content providing history and deletes the rows the user checks. The
 * server history list and the data PC print records are merged into HistoryRow objects. Each row
 * is bound to a grid line through its Tag. LoadHistory runs when the form is first shown and again
 * after each delete attempt that does not stop on a server failure. The delete handler sends one
 * server request for the checked server rows, then deletes each matched data PC record one by one.
 * A null customer disables the delete button and makes LoadHistory return at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdevio.Config;
using Evdevio.Data;
using Evdevio.Data.Model;
using Evdevio.Encrypt;
using Evdevio.Message.Agent;
using Evdevio.Message.Internal;
using Evdevio.Message.Service;
using slf4net;

namespace Evdevio.Dialog
{
    /// <summary>
    /// 환자 한 명의 건강컨텐츠 제공이력.
    /// 서버 이력(PharmHttpAgent.SendContentProvidingHistoryRequest)과 데이터 PC 의 출력내역
    /// (DataClient.FindCustomerContentsList)을 합쳐 보여주고, 고른 이력을 삭제한다
    /// (서버: SendContentHistoryDeleteRequest, 데이터 PC: DataClient.DeleteCustomerContents).
    /// 이력을 지우면 다음 서비스에서 그 컨텐츠가 다시 제공될 수 있다.
    /// </summary>
    public class FrmContentSupplyHistory : Form
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(FrmContentSupplyHistory));

        /// <summary>
        /// 그리드 한 줄: 서버 이력과(또는) 데이터 PC 출력내역
        /// </summary>
        private class HistoryRow
        {
            /// <summary>
            /// The fixed "yyyy-MM-dd HH:mm:ss" shape lets the ordinal string sort order rows by
            /// time.
            /// </summary>
            public string ProvidingTime;          // yyyy-MM-dd HH:mm:ss (데이터 PC 만 있는 경우 yyyy-MM-dd 00:00:00)
            public string CategoryCode;
            public string Category;
            public string Title;
            public string Desc;
            public long ContentSeq;
            /// <summary>
            /// True only for rows built from the server list; only these rows go into the server
            /// delete request.
            /// </summary>
            public bool OnServer;
            /// <summary>
            /// The data PC record matched to this row, or null; a per-record data PC delete is sent
            /// only when it is set.
            /// </summary>
            public CustomerContents Local;
        }

        private readonly Evdevio.Data.Model.Customer _customer;
        /// <summary>
        /// Rebuilt from scratch by every LoadHistory and then sorted newest first.
        /// </summary>
        private readonly List<HistoryRow> _rows = new List<HistoryRow>();

        private TextBox tbCustomer;
        private DataGridView dgvHistory;
        private Button btnDelete;
        private Button btnClose;
        private Label lblStatus;

        public FrmContentSupplyHistory(Evdevio.Data.Model.Customer customer)
        {
            _customer = customer;
            InitializeComponent();
            FillCustomer();
            // Loading waits for Shown, so the dialog is already on screen before the blocking
            // server and data PC calls start.
            this.Shown += (s, e) => LoadHistory();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "건강컨텐츠 제공이력";
            this.Font = new Font("Malgun Gothic", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(760, 480);

            this.Controls.Add(new Label { Text = "환자", Location = new Point(12, 15), Size = new Size(40, 20) });
            tbCustomer = new TextBox { Location = new Point(55, 12), Size = new Size(220, 23), ReadOnly = true };

            dgvHistory = new DataGridView
            {
                Location = new Point(12, 45),
                Size = new Size(736, 380),
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None
            };
            dgvHistory.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colCheck", HeaderText = "선택", Width = 40 });
            dgvHistory.Columns.Add(new DataGridViewTextBoxColumn { Name = "colTime", HeaderText = "제공일시", Width = 135, ReadOnly = true });
            dgvHistory.Columns.Add(new DataGridViewTextBoxColumn { Name = "colCategory", HeaderText = "카테고리", Width = 110, ReadOnly = true });
            dgvHistory.Columns.Add(new DataGridViewTextBoxColumn { Name = "colTitle", HeaderText = "컨텐츠제목", Width = 200, ReadOnly = true });
            dgvHistory.Columns.Add(new DataGridViewTextBoxColumn { Name = "colDesc", HeaderText = "설명", Width = 170, ReadOnly = true });
            dgvHistory.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSource", HeaderText = "기록위치", Width = 78, ReadOnly = true });

            lblStatus = new Label { Location = new Point(12, 440), Size = new Size(430, 30), ForeColor = Color.DimGray, TextAlign = ContentAlignment.MiddleLeft };

            btnDelete = new Button { Text = "선택 이력 삭제", Location = new Point(551, 438), Size = new Size(105, 30) };
            btnDelete.Click += btnDelete_Click;
            btnClose = new Button { Text = "닫기", Location = new Point(662, 438), Size = new Size(86, 30), DialogResult = DialogResult.Cancel };

            this.CancelButton = btnClose;

            this.Controls.Add(tbCustomer);
            this.Controls.Add(dgvHistory);
            this.Controls.Add(lblStatus);
            this.Controls.Add(btnDelete);
            this.Controls.Add(btnClose);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FillCustomer()
        {
            if (_customer == null)
            {
                btnDelete.Enabled = false;
                return;
            }

            // The raw BirthDate is kept if the conversion below throws, and gender stays empty.
            string birthday = _customer.BirthDate;
            string gender = string.Empty;
            try
            {
                // The second Insert uses index 7 because the first one has already shifted the
                // text, so 19800312 becomes 1980-0312 and then 1980-03-12.
                birthday = Evdevio.Entity.Customer.IdentifyFullYearBirthday(_customer.GenderCode, _customer.BirthDate).Insert(4, "-").Insert(7, "-");
                gender = Evdevio.Entity.Customer.IdentifyGender(_customer.GenderCode).Equals("M") ? "남성" : "여성";
            }
            catch (System.Exception ex)
            {
                _logger.Warn("[FillCustomer] 생년월일/성별 변환 실패: {0}", ex.Message);
            }
            // When gender is empty the format gives "Name (birthday )"; the Replace turns this
            // into "Name (birthday)".
            tbCustomer.Text = string.Format("{0} ({1} {2})", _customer.Name, birthday, gender).Replace(" )", ")");
        }

        /// <summary>
        /// 서버 고객키 (Entity.Customer.GetUniqueKey)
        /// </summary>
        private string MakeCustomerKey()
        {
            // Both the history query and the delete request build the key from the same three
            // fields, so they address the same server customer.
            return new Evdevio.Entity.Customer { Name = _customer.Name, BirthDate = _customer.BirthDate, GenderCode = _customer.GenderCode }.GetUniqueKey();
        }

        private static string ToIssueDate(string providingTime)
        {
            // "yyyy-MM-dd HH:mm:ss" -> "yyyyMMdd"
            if (string.IsNullOrEmpty(providingTime) || providingTime.Length < 10)
            {
                // An empty result means a server entry with a short or missing time can only pair
                // with a local record whose IssueDate is also empty.
                return string.Empty;
            }
            // The first ten characters with the hyphens removed give the eight-digit yyyyMMdd form
            // that is compared with CustomerContents.IssueDate.
            return providingTime.Substring(0, 10).Replace("-", string.Empty);
        }

        private void LoadHistory()
        {
            if (_customer == null)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            _rows.Clear();
            // Failures are collected here and shown in the status label, not in dialogs, so one
            // source failing still leaves the other source's rows visible.
            List<string> problems = new List<string>();

            // 1. 서버 이력
            List<ContentPrividingHistory> serverList = null;
            try
            {
                HNSubscriptionInfo subscriptionInfo = HNConfigManager.Instance.GetSubscriptionInfo();
                ContentProvidingHistoryRequest request = new ContentProvidingHistoryRequest();
                // int.Parse throws on a non-numeric ServiceId; the catch below records that as a
                // server problem.
                request.serviceId = int.Parse(subscriptionInfo.ServiceId);
                request.servicePassword = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);
                request.customerKey = MakeCustomerKey();

                ContentProvidingHistoryResponse response = new PharmHttpAgent().SendContentProvidingHistoryRequest(request);
                if (response != null && "S".Equals(response.result))
                {
                    // A successful reply with no list counts as an empty history, so every local
                    // record is then shown as a PC-only row.
                    serverList = response.contentPrividingHistoryList ?? new List<ContentPrividingHistory>();
                }
                else
                {
                    problems.Add("서버 이력 조회 실패" + (response == null ? string.Empty : "(" + response.resultDesc + ")"));
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[LoadHistory] 서버 컨텐츠 제공이력 조회 중 오류 발생");
                problems.Add("서버 이력 조회 오류(" + ex.Message + ")");
            }

            // 2. 데이터 PC 출력내역
            List<CustomerContents> localList = null;
            // Only a positive CustomerId is looked up; otherwise localList stays null and no data
            // PC rows appear.
            if (_customer.CustomerId > 0)
            {
                try
                {
                    localList = new DataClient().FindCustomerContentsList(_customer.CustomerId);
                }
                catch (System.Exception ex)
                {
                    _logger.Error(ex, "[LoadHistory] 데이터 PC 컨텐츠 출력내역 조회 중 오류 발생");
                    problems.Add("데이터 PC 조회 오류(데이터 PC가 기동중인지 확인부탁드립니다)");
                }
            }
            // A working copy, so matched records can be removed without changing localList.
            List<CustomerContents> unmatchedLocals = (localList == null) ? new List<CustomerContents>() : new List<CustomerContents>(localList);

            if (serverList != null)
            {
                foreach (ContentPrividingHistory history in serverList)
                {
                    string issueDate = ToIssueDate(history.contentProvidingTime);
                    // A local record pairs only on the same content number and the same day.
                    // Because it is removed once matched, two server entries for the same content
                    // on the same day leave the second one without a local record.
                    CustomerContents local = unmatchedLocals.FirstOrDefault(c => c.ContentSeq == history.contentMngtSeq && issueDate.Equals(c.IssueDate));
                    if (local != null)
                    {
                        unmatchedLocals.Remove(local);
                    }
                    _rows.Add(new HistoryRow
                    {
                        ProvidingTime = history.contentProvidingTime,
                        CategoryCode = history.contentCategoryCode,
                        Category = history.contentCategory,
                        Title = history.contentTitle,
                        Desc = history.contentDesc,
                        ContentSeq = history.contentMngtSeq,
                        OnServer = true,
                        Local = local
                    });
                }
            }

            // 서버에 없는(또는 서버를 조회하지 못한) 데이터 PC 출력내역
            foreach (CustomerContents local in unmatchedLocals)
            {
                // Records whose IssueDate is too short to split into year, month and day are left
                // out of the grid.
                if (string.IsNullOrEmpty(local.IssueDate) || local.IssueDate.Length < 8)
                {
                    continue;
                }
                // An IssueDate of 20240501 becomes "2024-05-01 00:00:00", so it sorts among the
                // server times.
                _rows.Add(new HistoryRow
                {
                    ProvidingTime = local.IssueDate.Substring(0, 4) + "-" + local.IssueDate.Substring(4, 2) + "-" + local.IssueDate.Substring(6, 2) + " 00:00:00",
                    CategoryCode = local.ContentCategory,
                    Category = local.ContentCategory,
                    Title = "(컨텐츠 번호 " + local.ContentSeq + ")",
                    ContentSeq = local.ContentSeq,
                    OnServer = false,
                    Local = local
                });
            }

            // 최근 것이 위로
            _rows.Sort((a, b) => string.CompareOrdinal(b.ProvidingTime ?? string.Empty, a.ProvidingTime ?? string.Empty));

            dgvHistory.Rows.Clear();
            foreach (HistoryRow row in _rows)
            {
                // The checkbox starts unchecked. The last column reads "서버,PC" for a matched
                // server row, "서버" for server only and "PC" for a local-only row.
                int index = dgvHistory.Rows.Add(false, row.ProvidingTime, row.Category, row.Title, row.Desc,
                    row.OnServer ? (row.Local != null ? "서버,PC" : "서버") : "PC");
                // The delete handler reads the HistoryRow back from Tag, so grid order and _rows
                // order need not agree.
                dgvHistory.Rows[index].Tag = row;
            }

            // Example: 5 rows with a failed data PC lookup give "총 5건 / 데이터 PC 조회 오류(...)" in
            // OrangeRed.
            lblStatus.Text = string.Format("총 {0}건", _rows.Count) + (problems.Count > 0 ? " / " + string.Join(", ", problems) : string.Empty);
            lblStatus.ForeColor = problems.Count > 0 ? Color.OrangeRed : Color.DimGray;

            Cursor = Cursors.Default;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still in edit mode, so the last click is already in the cell
            // Value when the checks are read.
            dgvHistory.EndEdit();

            List<HistoryRow> checkedRows = new List<HistoryRow>();
            foreach (DataGridViewRow gridRow in dgvHistory.Rows)
            {
                // Convert.ToBoolean turns a null cell value into false, so a cell that was never
                // touched counts as unchecked.
                if (Convert.ToBoolean(gridRow.Cells["colCheck"].Value) && gridRow.Tag is HistoryRow)
                {
                    checkedRows.Add((HistoryRow)gridRow.Tag);
                }
            }

            if (checkedRows.Count == 0)
            {
                MessageBox.Show("삭제할 이력을 선택(체크)해주세요", "이력 선택요청", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(string.Format("선택한 {0}건의 컨텐츠 제공이력을 삭제하시겠습니까?\r\n삭제한 컨텐츠는 다음 서비스에서 다시 제공될 수 있습니다.", checkedRows.Count),
                    "제공이력 삭제 확인", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                // 1. 서버 이력 삭제
                List<HistoryRow> serverRows = checkedRows.Where(r => r.OnServer).ToList();
                if (serverRows.Count > 0)
                {
                    HNSubscriptionInfo subscriptionInfo = HNConfigManager.Instance.GetSubscriptionInfo();
                    ContentHistoryDeleteRequest request = new ContentHistoryDeleteRequest();
                    request.serviceId = int.Parse(subscriptionInfo.ServiceId);
                    request.servicePassword = PasswordEncryptor.DecryptPassword(subscriptionInfo.LoginId, subscriptionInfo.ServiceId, subscriptionInfo.LoginPassword);
                    request.customerKey = MakeCustomerKey();
                    // Server rows are identified only by their providing times under this customer
                    // key, not by content number.
                    request.contentProvidingTimeList = serverRows.Select(r => r.ProvidingTime).ToList();

                    ContentHistoryDeleteResponse response = new PharmHttpAgent().SendContentHistoryDeleteRequest(request);
                    if (response == null || !"S".Equals(response.result))
                    {
                        string reason = (response == null) ? "응답 없음" : response.resultDesc;
                        _logger.Warn("[btnDelete_Click] 서버 제공이력 삭제 실패: {0}", reason);
                        MessageBox.Show("서버의 컨텐츠 제공이력 삭제 중에 에러가 발생하였습니다.\r\n\r\n에러내용: " + reason, "제공이력 삭제 오류",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A server failure returns before any data PC delete and before the
                        // reload; the finally block still restores the cursor.
                        return;
                    }
                    _logger.Info("[btnDelete_Click] 서버 제공이력 {0}건 삭제", response.deleteCount);
                }

                // 2. 데이터 PC 출력내역 삭제
                int localFail = 0;
                DataClient client = new DataClient();
                // Every checked row with a matched local record is deleted here, including rows
                // that were just deleted on the server. One failure is counted and the loop goes
                // on.
                foreach (HistoryRow row in checkedRows.Where(r => r.Local != null))
                {
                    try
                    {
                        GeneralRspMsg rsp = client.DeleteCustomerContents(row.Local.CustomerId, row.Local.IssueDate, row.Local.ContentSeq);
                        if (rsp == null || !"S".Equals(rsp.Result))
                        {
                            localFail++;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        localFail++;
                        _logger.Error(ex, "[btnDelete_Click] 데이터 PC 출력내역 삭제 중 오류 발생");
                    }
                }

                if (localFail > 0)
                {
                    MessageBox.Show(string.Format("데이터 PC의 출력내역 {0}건을 삭제하지 못했습니다.\r\n데이터 PC가 기동중인지 확인부탁드립니다.", localFail),
                        "제공이력 삭제", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("선택한 컨텐츠 제공이력을 삭제하였습니다.", "제공이력 삭제 성공", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex, "[btnDelete_Click] 컨텐츠 제공이력 삭제 중 오류 발생");
                MessageBox.Show("컨텐츠 제공이력 삭제 중에 에러가 발생하였습니다.\r\n\r\n에러내용: " + ex.Message, "제공이력 삭제 오류",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // Reloads so the grid shows what is left after the deletes, including partial data PC
            // failures.
            LoadHistory();
        }
    }
}
